/*
 * Write side of the game data, with one setter for each value received: the URL, mode, zone,
 * resources, current, maximum and previous stats for both the player and the enemy, player id and
 * levels, flee chance, repair cost, hop, piastrs, version, name, tick and skin ids.
 */
using Models;

namespace Core
{
    public interface ILoadGameData
    {
        void SetUrl(string url);
        void SetPlayerMode(string mode);
        void SetReourcesAmount(int resources);
        void SetGameZone(string zone);
        /// <summary>
        /// Arguments come in this order: maximum HP, HP, maximum defence, defence, then maximum
        /// resources.
        /// </summary>
        void SetPlayerStats(int maxHP, int hP, int maxDef, int def, int maxRes);
        void SetPlayerPower(int power);
        void SetPreviousPlayerStats(int hp, int def);
        void SetEnemyStats(int hp, int def);
        void SetEnemyMaxStats(int maxHP, int maxDef);
        void SetPreviousEnemyStats(int hp, int def);
        void SetPlayerId(int id);
        void SetPlayerMaxLevel(int level);
        void SetFleeChance(int fleeChance);
        void SetRepairCost(RepairModel repairCost);
        void SetHop(int hop);
        void SetPiastrs(int piastrs);
        void SetPlayerCurrentLevel(int level);
        void SetVersion(string version);
        void SetPlayerName(string playerName);
        void SetTick(int tick);
        void LoadPlayerSkinIds(int[] playerSkinIds);
    }
}
