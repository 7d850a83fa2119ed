/*
 * Groups two InventoryView references, one for the player and one for the enemy, exposed
 * read-only.
 */
using UnityEngine;

namespace Core
{
    public class EntitiesInventoryView : MonoBehaviour
    {
        [SerializeField] private InventoryView playerInventoryView;
        [SerializeField] private InventoryView enemyInventoryView;

        public InventoryView PlayerInventoryView => playerInventoryView;
        public InventoryView EnemyInventoryView => enemyInventoryView;
    }
}
