/*
 * Drives the player's HUD, profile window and ship skin from a batch of server responses. The loop
 * records what each response brings. STATE resets the bars and name; location text follows ARRIVE,
 * DEPART, encounters and battle ends; profile updates collect the latest player and captain data;
 * and NFT_SET limits which skins are loaded. After the loop, tick and hop are shown from the
 * stored request data. When a profile update carried player stats, the bars and resources are
 * animated, the stats are applied, the previous hp and def are saved and the skins are refreshed.
 * _wasRestart and _locationName persist between batches, and an ERROR response suppresses the
 * animations until a later STATE.
 */
using Data;
using Core.Controllers;
using Models;
using System;
using UnityEngine.UI;

namespace Core
{
    public class PlayerResponseHandler : IResponsesHandler
    {
        private IAssetProvider _assetProvider = new AssetProvider();
        private LocationTextChanger _locationTextChanger = new LocationTextChanger();
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private readonly ICoroutineRunner _coroutineRunner;

        private IPovideHUDResources _povideHudResources;
        private IProvideGameData _provideGameData;
        private ILoadGameData _loadGameData;
        private IChangePlayerHUD _changePlayerHud;
        private IChangePlayerStats _changePlayerStats;
        private PlayerShipViewChanger _playerShipViewChanger;
        private PlayerStatsPanelView _playerStatsPanelView;
        private ButtonChangeShipController _buttonChangeShipController;
        private IChangeProfile _changeProfile;
        private PlayerResourcesAnimator _resourcesAnimator;
        private RequestDataModel _requestDataModel = new RequestDataModel();
        private bool _wasRestart;
        private GraphicDataLoader _graphicDataLoader;
        private string _locationName;

        public PlayerResponseHandler(IResourcesStorageProvider storageProvider, ICoroutineRunner coroutineRunner)
        {
            _resourcesStorageProvider = storageProvider;
            _coroutineRunner = coroutineRunner;

            _povideHudResources = _assetProvider
                .GetAssetPrefab<UIPanelVariants>(UIPanelVariants.HUD, _resourcesStorageProvider)
                .GetComponent<PlayerHUDResources>();
            _loadGameData = new GameDataLoader(_resourcesStorageProvider.GetResourcesStorage.GameData);
            _provideGameData = new GameDataProvider(_resourcesStorageProvider.GetResourcesStorage.GameData);
            _changePlayerHud = new PlayerHudTextChanger(_povideHudResources, _provideGameData);
            _changePlayerStats = new PlayerStatsChanger(_resourcesStorageProvider.GetResourcesStorage.GameData);
            // The assignment inside the argument stores the profile's stats panel in
            // _playerStatsPanelView and hands the same panel to the changer.
            _changeProfile = new PlayerProfileStatsChanger(_playerStatsPanelView =
                new AssetProvider()
                    .GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.PLAYER_PROFILE,
                        _resourcesStorageProvider).GetComponent<PlayerProfileView>().StatsPanel,
                _loadGameData);
            _playerShipViewChanger = new PlayerShipViewChanger(_resourcesStorageProvider);
            _resourcesAnimator = new PlayerResourcesAnimator(_povideHudResources.TrophuImage,
                _povideHudResources.ResourceImage, _povideHudResources.PiastrsImage);
            _graphicDataLoader = new GraphicDataLoader(storageProvider);
        }

        public void SolveResponses(RequestModel requestModel)
        {
            if (requestModel != null)
            {
                if (requestModel.data != null)
                {
                    _requestDataModel = requestModel.data;
                }

                PlayerStatsModel playerStatsModel = null;
                CaptainModel captainModel = null;
                RayModel rayModel = null;
                // Set by any profile update; together with a non-null player block it gates the
                // stats work after the loop.
                bool wasProfile = false;

                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    ResponseModel response = requestModel.responses[i];

                    if (response.type == "STATE")
                    {
                        _loadGameData.LoadPlayerSkinIds(response.skins);
                        // STATE fills both max bars before any animation runs.
                        _povideHudResources.GetPlayerViewStats().DefMaxImage.fillAmount = 1;
                        _povideHudResources.GetPlayerViewStats().HpMaxImage.fillAmount = 1;
                        // The stats panel is looked up again on every STATE, so SetPlayerSkin uses
                        // the one found by the latest STATE.
                        _playerStatsPanelView =
                            _assetProvider.GetAssetPrefab<UIWindowPanelVariants>(
                                UIWindowPanelVariants.PLAYER_PROFILE,
                                _resourcesStorageProvider).GetComponent<PlayerProfileView>().StatsPanel;
                        _changePlayerHud.SetName(response.ship_name);
                        _wasRestart = false;
                        rayModel = response.ray;
                        _locationName = rayModel.title;
                        _povideHudResources.LocationText.text = _locationName;
                        // ??= builds the ship change controller only on the first STATE; later
                        // STATEs keep it along with the panel it was given then.
                        _buttonChangeShipController ??= new ButtonChangeShipController(_playerStatsPanelView, _resourcesStorageProvider);
                    }

                    if (response.b_type != null)
                    {
                        // Within one response, later checks can overwrite this text in order:
                        // STATE, b_type, ARRIVE or DEPART, battle ends, then encounter types; the
                        // last write wins.
                        _povideHudResources.LocationText.text = _locationTextChanger.GetName(response.b_type);
                    }

                    if (response.type == "ERROR")
                    {
                        _wasRestart = true;
                    }

                    if (response.type == "CAPTAIN_UPDATE" || response.type == "STATS_UPDATE")
                    {
                        // Keeps the most recent non-null player and captain across the batch, so a
                        // CAPTAIN_UPDATE without player data still reuses stats from an earlier
                        // STATS_UPDATE.
                        playerStatsModel = response.player != null ? response.player : playerStatsModel;
                        captainModel = response.captain != null ? response.captain : captainModel;

                        if (captainModel != null)
                        {
                            // Power here uses only the captain's atk, acc and man; the other
                            // arguments are passed as 0.
                            _changeProfile.ChangeCapitanStats(captainModel.man, captainModel.atk, captainModel.acc,
                                PowerCalculator.GetPower(0, 0, (int)captainModel.atk,
                                    (int)captainModel.acc, (int)captainModel.man, 0));
                        }

                        if (playerStatsModel != null)
                        {
                            // captainModel may still be null here when only player data has
                            // arrived.
                            _changeProfile.SetProfileStats(captainModel, playerStatsModel);
                        }

                        if (playerStatsModel != null && playerStatsModel.repair != null)
                        {
                            _changeProfile.SetRepairCost(playerStatsModel);
                        }

                        wasProfile = true;
                    }

                    if (response.type == "ARRIVE" || response.type == "DEPART")
                    {
                        rayModel = response.ray;
                        // Keeping the title lets battle ends and NAV restore it after encounter
                        // text has replaced it.
                        _locationName = rayModel.title;
                        _povideHudResources.LocationText.text = _locationName;
                    }

                    if (response.type == "WIN" || response.type == "LOSE" ||
                        response.type == "FLEE" || response.type == "NAV" ||
                        response.type == "ROUT")
                    {
                        _povideHudResources.LocationText.text = _locationName;
                        _povideHudResources.HopPanelView.ChangeView(false);
                    }

                    if (response.type == "ENCOUNTER" || response.type == "PVP_ASSAULT" ||
                        response.type == "PVP_INCOMING")
                    {
                        _povideHudResources.LocationText.text = _locationTextChanger.GetName(response.type);
                        // The hop panel is shown for the two PVP types and hidden for ENCOUNTER.
                        _povideHudResources.HopPanelView.ChangeView(response.type == "PVP_ASSAULT" ||
                                                                    response.type == "PVP_INCOMING");
                    }

                    if (requestModel.responses[i].ship_name != null)
                    {
                        _changeProfile.SetPlayerName(requestModel.responses[i].ship_name);
                    }

                    if (requestModel.responses[i].type == "NFT_SET")
                    {
                        int activeShips = 0;

                        // A missing nft_set counts as zero active ships.
                        if (response.nft_set != null)
                        {
                            activeShips = 0;
                            for (int j = 0; j < response.nft_set.Length; j++)
                            {
                                activeShips += response.nft_set[j].on == NFTConstants.ACTIVE_SHIP ? 1 : 0;
                            }
                        }

                        LoadPlayerSkins(activeShips);

                        // Clamps the chosen skin to the active count: a current level of 3 with 2
                        // active ships sets 2 and shows skin 2, while a current level of 1 shows
                        // skin 1.
                        if (_provideGameData.GetPlayerCurrentLevel > activeShips)
                        {
                            _loadGameData.SetPlayerCurrentLevel(activeShips);
                            SetPlayerSkin(activeShips, activeShips);
                        }
                        else if (_provideGameData.GetPlayerCurrentLevel <= activeShips)
                        {
                            SetPlayerSkin(_provideGameData.GetPlayerCurrentLevel, activeShips);
                        }
                    }
                }

                // Uses the last stored request data; before any batch with data it holds the
                // defaults (tick 0, hop -1).
                _povideHudResources.GetPlayerViewStats().TickText.text = $"tick : {_requestDataModel.tick}";

                // A hop of -1 leaves the hop view untouched.
                if (_requestDataModel.hop != -1)
                {
                    _changePlayerHud.ChangeHopView(_requestDataModel.hop, rayModel);
                }

                if (wasProfile && playerStatsModel != null)
                {
                    // After an ERROR the animations are skipped until a STATE clears _wasRestart,
                    // but the stats are still applied below.
                    if (!_wasRestart)
                    {
                        // firstTime is true only when this batch's data has tick 0; with no data,
                        // ?.tick yields null and the comparison is false.
                        PlayStatsImageChangeAnimation(playerStatsModel, requestModel.data?.tick == 0);
                    }

                    _changePlayerStats.Change(playerStatsModel, true);
                    // Runs after the animation, which reads the previous hp and def through the
                    // provider for its change text.
                    _loadGameData.SetPreviousPlayerStats(playerStatsModel.hp, playerStatsModel.def);
                    // Loads skins up to the higher of level and skin; level 2 with skin 4 loads
                    // indices 0 to 4.
                    LoadPlayerSkins(playerStatsModel.level > playerStatsModel.skin
                        ? playerStatsModel.level
                        : playerStatsModel.skin);
                    SetPlayerSkin(playerStatsModel.skin, _provideGameData.GetPlayerMaxLevel);
                }
            }
        }

        /// <summary>
        /// A skin of -1 leaves the ship views unchanged. The number text receives maxLevel + 1, for
        /// example 3 for maxLevel 2.
        /// </summary>
        private void SetPlayerSkin(int currentSkin, int maxLevel)
        {
            if (currentSkin != -1)
            {
                _playerShipViewChanger.ChangeView(currentSkin);
                _playerShipViewChanger.ChangeUIShipView(currentSkin, _playerStatsPanelView.PlayerShip);
                _playerShipViewChanger.ChangeChosedSkinNumber(currentSkin, maxLevel + 1,
                    _playerStatsPanelView.SkinNumberText);
            }
        }

        private void PlayStatsImageChangeAnimation(PlayerStatsModel playerStatsModel, bool firstTime)
        {
            // A new animator is created on every call, each running on the same coroutine runner.
            IStatsChangeAnimation profileStatsChangeAnimator = new StatsChangeAnimator(_coroutineRunner);

            // Stats are applied with false here first; SolveResponses applies them again with true
            // afterwards.
            _changePlayerStats.Change(playerStatsModel, false);
            _changePlayerHud.RebootHUD(playerStatsModel, _provideGameData.GetPlayerPower);
            _resourcesAnimator.PlayTrophuAnimation((int)playerStatsModel.trophy);
            _resourcesAnimator.PlayResourceAnimation(playerStatsModel.res);
            _resourcesAnimator.PlayPiastrsAnimation((int)playerStatsModel.gold);

            // A value of -1 marks a missing hp or def and skips that bar.
            if (playerStatsModel.hp != -1)
            {
                profileStatsChangeAnimator.PlayStatChangeAnimation(_povideHudResources.GetPlayerViewStats().HpMaxImage,
                    playerStatsModel.hp,
                    _provideGameData.GetPlayerMaxHP);
            }

            if (playerStatsModel.def != -1)
            {
                profileStatsChangeAnimator.PlayStatChangeAnimation(
                    _povideHudResources.GetPlayerViewStats().DefMaxImage, playerStatsModel.def,
                    _provideGameData.GetPlayerMaxDef);
            }

            // On a tick-0 batch only the bars animate; the hp and def change texts are not played.
            if (firstTime) return;

            if (playerStatsModel.hp != -1)
            {
                profileStatsChangeAnimator.PlayStatTextChangeAnimation(
                    _povideHudResources.GetPlayerViewStats().HpChangeText, playerStatsModel.hp,
                    _provideGameData.GetPreviousPlayerHP, true);
            }

            if (playerStatsModel.def != -1)
            {
                profileStatsChangeAnimator.PlayStatTextChangeAnimation(
                    _povideHudResources.GetPlayerViewStats().DefChangeText, playerStatsModel.def,
                    _provideGameData.GetPreviousPlayerDef, false);
            }
        }


        /// <summary>
        /// Walks every PlayerAnimatorControllerVariants index, loading those up to maxLevel and
        /// unloading the rest. With five variants and maxLevel 2, indices 0 to 2 load and 3 to 4
        /// unload. A maxLevel of -1 neither loads nor unloads anything.
        /// </summary>
        private void LoadPlayerSkins(int maxLevel)
        {
            if (maxLevel != -1)
            {
                for (int i = 0;
                     i < Enum.GetNames(typeof(PlayerAnimatorControllerVariants)).Length;
                     i++)
                {
                    if (i <= maxLevel)
                    {
                        _graphicDataLoader
                            .LoadPlayerData(i);
                    }
                    else
                    {
                        _graphicDataLoader
                            .UnLoadPlayerData(i);
                    }
                }
            }
        }
    }
}
