/*
 * Read side of the game data, with getters for the background variant, mode, zone, resources, the
 * socket and game URLs, enemy and player stats as maximum, current and previous values, id, power,
 * repair cost, flee chance, hop, piastrs, levels, font size, tick, version, name and skin ids.
 */
using Data;
using Models;

namespace Core
{
    public interface IProvideGameData
    {
        BackgroundVariants GetBackgroundVariant { get; }
        
        string GetPlayerMode { get; }

        string GetGameZone { get; }
        
        int GetResources { get; }

        string GetWSURL { get; }

        string GetGameURL { get; }
        
        int GetEnemyMaxHP { get; }

        int GetEnemyMaxDef { get; }

        int GetEnemyHP { get; }

        int GetEnemyDef { get; }

        int GetPreviousEnemyHP { get; }

        int GetPreviousEnemyDef { get; }

        int GetPlayerMaxHP { get; }

        int GetPlayerMaxRes { get; }

        int GetPlayerHP { get; }

        int GetPlayerMaxDef { get; }

        int GetPlayerDef { get; }

        int GetPreviousPlayerHP { get; }

        int GetPreviousPlayerDef { get; }

        int GetPlayerId { get; }

        int GetPlayerPower { get; }

        RepairModel GetRepairCost { get; }

        int GetFleeChance { get; }

        int GetHop { get; }

        int GetPiastrs { get; }

        int GetPlayerMaxLevel { get; }

        int GetPlayerCurrentLevel { get; }

        /// <summary>
        /// ILoadGameData has no setter for font size, the background variant or the two separate
        /// URLs; it only has a single SetUrl.
        /// </summary>
        float GetFontSize { get; }

        int GetTick { get; }

        string GetVersion { get; }

        string GetPlayerName { get; }

        int[] PlayerSkinIds { get; }
    }
}
