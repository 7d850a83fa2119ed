/*
 * Turns each batch of backend responses into game state. Request-level hop and tick are passed to
 * an ILoadGameData loader, and so is each response's identity, enemy stats, player stats, mode and
 * zone. Zone and navigation changes go to IChangeState, and a WIN response shows a coin. The
 * loader and the IProvideGameData provider are both built over the same GameData object.
 * _moveDirection lives in a field, so a zone of "expl" that arrives later is still resolved with
 * the last direction seen in a STATE, NAV or DEPART response.
 */
using Core.Controllers;
using Data;
using Models;

namespace Core
{
    public class BackendResponsesHandler : IResponsesHandler
    {
        private IChangeState _changeState;
        private readonly CoinsShower _coinsShower;
        private ILoadGameData _loadGameData;
        private IProvideGameData _provideGameData;
        private RequestDataModel _requestDataModel;
        /// <summary>
        /// Last ray direction: 1 selects state "expl" and any other value selects "rtrn".
        /// </summary>
        private int _moveDirection;

        public BackendResponsesHandler(IChangeState changeState, IResourcesStorageProvider resourcesStorageProvider,
            CoinsStorage coinsStorage)
        {
            _changeState = changeState;
            _coinsShower = new CoinsShower(coinsStorage);
            _loadGameData = new GameDataLoader(resourcesStorageProvider.GetResourcesStorage.GameData);
            _provideGameData = new GameDataProvider(resourcesStorageProvider.GetResourcesStorage.GameData);
        }

        public void SolveResponses(RequestModel requestModel)
        {
            if (requestModel == null) return;

            if (requestModel.data != null)
            {
                _requestDataModel = requestModel.data;
                _loadGameData.SetHop(_requestDataModel.hop);
                _loadGameData.SetTick(_requestDataModel.tick);
            }

            // Expects responses to be non-null; if it is missing, this throws after hop and tick
            // have already been loaded.
            for (int i = 0; i < requestModel.responses.Length; i++)
            {
                if (requestModel == null) continue;
                ResponseModel response = requestModel.responses[i];

                if (response.type == "STATE")
                {
                    _loadGameData.SetUrl(response.base_url);
                    _loadGameData.SetPlayerName(response.ship_name);
                    _loadGameData.SetPlayerId(response.id);
                    // Remembered so that a later zone "expl" that comes without NAV or DEPART can
                    // still pick between expl and rtrn.
                    _moveDirection = response.ray.dir;
                }

                if (response.enemy != null)
                {
                    // A present max_hp marks a full enemy snapshot. The stat strings are parsed
                    // with int.Parse, which throws on null or non-numeric text.
                    if (response.enemy.max_hp != null)
                    {
                        _loadGameData.SetPreviousEnemyStats(int.Parse(response.enemy.hp),
                            int.Parse(response.enemy.def));
                        _loadGameData.SetEnemyMaxStats(int.Parse(response.enemy.max_hp),
                            int.Parse(response.enemy.max_def));
                        _loadGameData.SetFleeChance(response.flee_chance);
                    }
                    else
                    {
                        // Without max values, the previous stats are taken from what the provider
                        // reports now, read before the SetEnemyStats call below passes the new
                        // ones.
                        _loadGameData.SetPreviousEnemyStats(_provideGameData.GetEnemyHP,
                            _provideGameData.GetEnemyDef);
                    }

                    _loadGameData.SetEnemyStats(int.Parse(response.enemy.hp), int.Parse(response.enemy.def));
                }

                if (requestModel.responses[i].player != null)
                {
                    PlayerStatsModel playerStatsModel = requestModel.responses[i].player;
                    _loadGameData.SetPlayerMaxLevel(playerStatsModel.level);
                    _loadGameData.SetPlayerCurrentLevel(playerStatsModel.skin);
                    _loadGameData.SetPiastrs((int)playerStatsModel.gold);
                    _loadGameData.SetReourcesAmount(playerStatsModel.res);
                }

                if (response.mode != null)
                {
                    _loadGameData.SetPlayerMode(response.mode);
                }

                if (response.type == "NAV" || response.type == "DEPART")
                {
                    _moveDirection = response.ray.dir;
                    // Example: dir 1 gives "expl", while dir -1 or 0 gives "rtrn". Only DEPART
                    // also passes the zone on; NAV leaves it alone.
                    _changeState.ChangeStateByType(_moveDirection == 1 ? "expl" : "rtrn");
                    if (response.type != "NAV") _loadGameData.SetGameZone(response.zone);
                }
                else if (response.zone != null)
                {
                    // Any other response that carries a zone passes it on. "expl" is split by the
                    // remembered direction; every other zone is used as the state type directly.
                    _loadGameData.SetGameZone(response.zone);

                    if (response.zone == "expl")
                    {
                        _changeState.ChangeStateByType(_moveDirection == 1 ? "expl" : "rtrn");
                    }
                    else
                    {
                        _changeState.ChangeStateByType(response.zone);
                    }
                }

                if (requestModel.responses[i].type == "NFT_SET")
                {
                    int activeShips = 0;
                    for (int j = 0; j < response.nft_set.Length; j++)
                    {
                        // Counts entries whose on flag equals ACTIVE_SHIP; three entries with two
                        // active give 2, sent through the same max-level setter the player block
                        // uses with level.
                        activeShips += response.nft_set[j].on == NFTConstants.ACTIVE_SHIP ? 1 : 0;
                    }

                    _loadGameData.SetPlayerMaxLevel(activeShips);
                }

                if (requestModel.responses[i].type == "WIN")
                {
                    _coinsShower.ShowCoin();
                }
            }
        }
    }
}
