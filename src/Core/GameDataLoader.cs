/*
 * Fills in a GameData object, supplied once through the constructor, one field group at a time
 * through setter calls. Each setter writes straight into that object, so it is the only state
 * shared across calls and no call order is required. Integer setters for resources, player stats,
 * previous player stats, levels, hop and piastrs treat -1 as "keep the current value". The enemy,
 * power, flee chance, id and tick setters store whatever they are given.
 */
using UnityEngine;
using Models;

namespace Core
{
    public class GameDataLoader : ILoadGameData
    {
        /// <summary>
        /// Target of every setter; no member reassigns it after construction.
        /// </summary>
        private GameData _gameData;

        public GameDataLoader(GameData gameData)
        {
            _gameData = gameData;
        }
        public void SetPlayerMode(string mode)
        {
            _gameData.Mode = mode;
        }

        public void SetGameZone(string zone)
        {
            _gameData.Zone = zone;
        }

        public void SetReourcesAmount(int resources)
        {
            // Only exactly -1 is skipped; 0 or any other negative number is stored, so passing -5
            // makes -5 the new Resources.
            if (resources != -1)
            {
                _gameData.Resources = resources;
            }
        }

        public void SetPlayerStats(int maxHP, int hP, int maxDef, int def, int maxRes)
        {
            // Each argument is checked on its own, so SetPlayerStats(100, -1, -1, 5, -1) changes
            // only PlayerMaxHP to 100 and PlayerDef to 5.
            if (maxHP != -1)
            {
                _gameData.PlayerMaxHP = maxHP;
            }
            if (hP != -1)
            {
                _gameData.PlayerHP = hP;
            }
            if (maxDef != -1)
            {
                _gameData.PlayerMaxDef = maxDef;
            }
            if (def != -1)
            {
                _gameData.PlayerDef = def;
            }
            if (maxRes != -1)
            {
                _gameData.PlayerMaxRes = maxRes;
            }
        }

        public void SetUrl(string url)
        {
            _gameData.GameUrl = url;
        }

        public void SetPreviousPlayerStats(int hp, int def)
        {
            if (hp != -1)
            {
                _gameData.PreviousPlayerHP = hp;
            }
            if (def != -1)
            {
                _gameData.PreviousPlayerDef = def;
            }
        }

        public void SetPreviousEnemyStats(int hp, int def)
        {
            // No -1 check here, unlike SetPreviousPlayerStats, so a -1 is written into
            // PreviousEnemyHP or PreviousEnemyDef as-is.
            _gameData.PreviousEnemyHP = hp;
            _gameData.PreviousEnemyDef = def;
        }

        public void SetEnemyStats(int hp, int def)
        {
            _gameData.EnemyHP = hp;
            _gameData.EnemyDef = def;
        }

        public void SetEnemyMaxStats(int maxHP, int maxDef)
        {
            _gameData.EnemyMaxHP = maxHP;
            _gameData.EnemyMaxDef = maxDef;
        }

        public void SetPlayerId(int id)
        {
            _gameData.PlayerId = id;
        }

        public void SetPlayerPower(int power)
        {
            _gameData.PlayerPower = power;
        }

        public void SetPlayerMaxLevel(int level)
        {
            if (level != -1)
            {
                _gameData.PlayerMaxLevel = level;
            }
        }

        public void SetFleeChance(int fleeChance)
        {
            _gameData.FleeChance = fleeChance;
        }

        public void SetRepairCost(RepairModel repairCost)
        {
            _gameData.RepairCost = repairCost;
        }

        public void SetHop(int hop)
        {
            // Same -1 sentinel as the other guarded setters: SetHop(-1) leaves Hop unchanged.
            if (hop != -1)
            {
                _gameData.Hop = hop;
            }
        }

        public void SetPlayerCurrentLevel(int level)
        {
            if (level != -1)
            {
                _gameData.PlayerCurrentLevel = level;
            }
        }

        public void SetPiastrs(int piastrs)
        {
            if (piastrs != -1)
            {
                _gameData.Piastrs = piastrs;
            }
        }

        public void SetVersion(string version)
        {
            _gameData.Version = version;
        }

        public void SetPlayerName(string playerName)
        {
            _gameData.PlayerName = playerName;
        }

        public void SetTick(int tick)
        {
            _gameData.Tick = tick;
        }

        public void LoadPlayerSkinIds(int[] playerSkinIds)
        {
            _gameData.PlayerSkinIds = playerSkinIds;

        }
    }
}
