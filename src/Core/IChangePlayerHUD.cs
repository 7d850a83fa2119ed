/*
 * Player HUD contract covering the name, a full refresh from a stats model plus a power value, and
 * the hop display, which takes an optional ray model.
 */
using UnityEngine;


namespace Core
{
    public interface IChangePlayerHUD
    {
        void SetName(string name);
        void RebootHUD(Models.PlayerStatsModel playerStats, float power);
        void ChangeHopView(int hop, Models.RayModel rayModel = null);
    }
}
