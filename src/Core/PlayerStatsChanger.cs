/*
 * Stores a new PlayerStatsModel into GameData through a loader and a provider that wrap the same
 * object. On every call except the first, the current hp and def are saved as the previous values
 * before they are overwritten.
 */
using Models;

namespace Core
{
    public class PlayerStatsChanger : IChangePlayerStats
    {
        private ILoadGameData _loadGameData;
        private IProvideGameData _provideGameData;

        public PlayerStatsChanger(GameData gameData)
        {
            _loadGameData = new GameDataLoader(gameData);
            _provideGameData = new GameDataProvider(gameData);
        }

        public void Change(PlayerStatsModel playerStatsModel, bool firstTime = false)
        {
            if (!firstTime)
            {
                // Must run before SetPlayerStats, since it reads the values that call replaces.
                // firstTime skips it, so nothing is recorded as previous.
                _loadGameData.SetPreviousPlayerStats(_provideGameData.GetPlayerHP, _provideGameData.GetPlayerDef);
            }
            _loadGameData.SetPlayerStats(
                playerStatsModel.max_hp,
                playerStatsModel.hp,
                playerStatsModel.max_def,
                playerStatsModel.def,
                playerStatsModel.max_res
                );
        }
    }
}
