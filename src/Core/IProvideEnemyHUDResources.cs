/*
 * Supplies the stat view objects that the enemy HUD draws into.
 */
using UnityEngine;

namespace Core
{
    public interface IProvideEnemyHUDResources
    {
        EnemyHUDViewStats GetEnemyViewStats();
    }
}
