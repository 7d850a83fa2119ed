/*
 * Keeps the combat buttons and the damage-over-time indicators in step with server responses. The
 * constructor looks up, once, the repair, full repair and volley shot buttons, their cooldown
 * views, and the player and enemy DOT views from prefabs. SolveResponses then updates the volley
 * shot cooldown from the request's cd block and refreshes the DOT icons. For each player block it
 * also recomputes whether the repair buttons can be pressed, and it hides every DOT icon when a
 * fight ends. Cooldown and DOT timing are handed to one CooldownSetter that runs on the given
 * coroutine runner.
 */
using Data;
using Models;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class ButtonsResponesHandler : IResponsesHandler
    {
        private readonly ICoroutineRunner _coroutineRunner;
        private IProvideGameData _provideGameData;
        private CooldownSetter _cooldownSetter;
        private Button _repairButton;
        private Button _fullRepairButton;
        private Button _volleyShotButton;
        private CooldownUIView _repairCooldownUIView;
        private CooldownUIView _volleyShotCooldownUIView;
        private DOTSView _playerDOTS;
        private DOTSView _enemyDOTS;
        /// <summary>
        /// Maximum cooldown times written by CooldownSetter through ref; they are kept between
        /// batches and passed back to ManageButtonCooldown.
        /// </summary>
        private int _repairMaxCooldownTime;
        private int _volleyShotMaxCooldownTime;

        public ButtonsResponesHandler(IResourcesStorageProvider resourcesStorageProvider,
            ICoroutineRunner coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;

            IAssetProvider assetProvider = new AssetProvider();
            GameObject playerRepairButton =
                assetProvider.GetAssetPrefab<PlayerRequestButtonVariants>(PlayerRequestButtonVariants.REPAIR,
                    resourcesStorageProvider);
            GameObject playerFullRepairButton = assetProvider.GetAssetPrefab<PlayerRequestButtonVariants>(
                PlayerRequestButtonVariants.FULL_REPAIR, resourcesStorageProvider);
            GameObject enemyVolleyShotButton =
                assetProvider.GetAssetPrefab<EnemyRequestButtonVariants>(EnemyRequestButtonVariants.VOLLEY_SHOT,
                    resourcesStorageProvider);

            _fullRepairButton = playerFullRepairButton.GetComponent<Button>();
            _repairButton = playerRepairButton.GetComponent<Button>();
            _volleyShotButton = enemyVolleyShotButton.GetComponent<Button>();
            _repairCooldownUIView = playerRepairButton.GetComponent<CooldownUIView>();
            _volleyShotCooldownUIView = enemyVolleyShotButton.GetComponent<CooldownUIView>();
            _playerDOTS = assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.HUD, resourcesStorageProvider)
                .GetComponent<PlayerHUDResources>().DOTSView;
            _enemyDOTS = assetProvider
                .GetAssetPrefab<UIPanelVariants>(UIPanelVariants.Enemy_HUD, resourcesStorageProvider)
                .GetComponent<EnemyHUDResources>().DOTSView;
            _provideGameData = new GameDataProvider(resourcesStorageProvider.GetResourcesStorage.GameData);
            _cooldownSetter = new CooldownSetter(_coroutineRunner);
        }

        public void SolveResponses(RequestModel requestModel)
        {
            if (requestModel != null)
            {
                if (requestModel.data != null)
                {
                    RequestDataModel data = requestModel.data;
                    CoolDownModel coolDownModel = data.cd;

                    if (coolDownModel != null)
                    {
                        // Passed by ref so the setter can update the stored maxima before the
                        // volley shot cooldown is managed with them.
                        _cooldownSetter.SetMaxCooldownValues(data, ref _repairMaxCooldownTime,
                            ref _volleyShotMaxCooldownTime);
                        _cooldownSetter.ManageButtonCooldown(coolDownModel.VOLLEY_SHOT, _volleyShotButton,
                            _volleyShotCooldownUIView, _volleyShotMaxCooldownTime);

                        // A remaining cooldown of zero makes the button pressable again here, in
                        // addition to whatever ManageButtonCooldown does.
                        if (coolDownModel.VOLLEY_SHOT == 0)
                        {
                            _volleyShotButton.interactable = true;
                        }
                    }
                    else
                    {
                        // A batch without a cd block is treated as a zero cooldown: the view is
                        // reset using the last known maximum and the button is enabled.
                        _cooldownSetter.ManageButtonCooldown(0, _volleyShotButton, _volleyShotCooldownUIView,
                            _volleyShotMaxCooldownTime);
                        _volleyShotButton.interactable = true;
                    }
                }

                if (requestModel.responses != null)
                {
                    for (int i = 0; i < requestModel.responses.Length; i++)
                    {
                        ResponseModel response = requestModel.responses[i];

                        if (response.enemy_dots != null)
                        {
                            SetDOTS(response.enemy_dots, _enemyDOTS);
                        }

                        if (response.player_dots != null)
                        {
                            SetDOTS(response.player_dots, _playerDOTS);
                        }

                        if (requestModel.responses[i].player != null)
                        {
                            PlayerStatsModel playerStatsModel = requestModel.responses[i].player;
                            // && binds tighter than ||. So repair is allowed when def is below max
                            // and either stored resources cover a positive res cost or stored
                            // piastrs cover a positive gold cost. Example: def 40 of 100,
                            // resources 5 against a cost of 10, piastrs 20 against a cost of 15
                            // gives true through gold. Only def comes from this response; the
                            // costs, amounts and maxima come from the provider.
                            _repairButton.interactable = playerStatsModel.def < _provideGameData.GetPlayerMaxDef &&
                                                         (_provideGameData.GetResources >=
                                                          _provideGameData.GetRepairCost.res &&
                                                          _provideGameData.GetRepairCost.res > 0 ||
                                                          _provideGameData.GetPiastrs >=
                                                          _provideGameData.GetRepairCost.gold &&
                                                          _provideGameData.GetRepairCost.gold > 0);

                            // Full repair needs hp or def below its max and is paid in piastrs
                            // only, so a gold cost of 0 keeps it disabled.
                            _fullRepairButton.interactable =
                                (playerStatsModel.hp < _provideGameData.GetPlayerMaxHP ||
                                 playerStatsModel.def < _provideGameData.GetPlayerMaxDef) &&
                                _provideGameData.GetPiastrs >= _provideGameData.GetRepairCost.gold &&
                                _provideGameData.GetRepairCost.gold > 0;
                        }


                        // Any of these four outcome types clears the DOT icons on both sides.
                        if (response.type == "WIN" || response.type == "LOSE" ||
                            response.type == "FLEE" || response.type == "ROUT")
                        {
                            DisactivateDots(_playerDOTS, _enemyDOTS);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each inner array is a pair: index 0 is cast to DOTVariants and index 1 is its value, so
        /// [[1,4],[3,2]] becomes two entries. Dictionary.Add throws if the same variant appears
        /// twice, and an inner array shorter than two throws IndexOutOfRangeException.
        /// </summary>
        private void SetDOTS(int[][] dotsArray, DOTSView dOTSView)
        {
            System.Collections.Generic.Dictionary<DOTVariants, int> dots =
                new System.Collections.Generic.Dictionary<DOTVariants, int>();

            for (int i = 0; i < dotsArray.Length; i++)
            {
                dots.Add((DOTVariants)dotsArray[i][0], dotsArray[i][1]);
            }

            // Sets the cooldown data first, then applies it to the given view.
            _cooldownSetter.SetDOTCooldown(dots);
            _cooldownSetter.ManageDOTCooldown(dots, dOTSView);
        }

        /// <summary>
        /// Loops over the player view's dot count and uses the same index on the enemy view, so the
        /// enemy view must have at least as many dots.
        /// </summary>
        private void DisactivateDots(DOTSView playerDOTSView, DOTSView enemyDOTSView)
        {
            for (int i = 0; i < playerDOTSView.Dots.Length; i++)
            {
                playerDOTSView.Dots[i].gameObject.SetActive(false);
                enemyDOTSView.Dots[i].gameObject.SetActive(false);
            }
        }
    }
}
