/*
 * Applies each server reply to the game scene. For every response in a request it changes the
 * dock, sets up the enemy and its HUD, toggles the clickable enemy and the turn indicator, and
 * prints messages to the console. After the responses it picks the background from the reply's hop
 * value and the UTC hour, and refreshes the command button views on the first reply or when a MODE
 * response arrives. State kept across calls lives in _gameStart, inBattle and the enemy HUD
 * resources that a STATE response loads, and later enemy updates rely on those resources being
 * loaded already.
 */
using UnityEngine;
using Data;
using System;
using Models;

namespace Core
{

    public class ViewResponsesHandler : IResponsesHandler
    {
        private IChangeConsole _changeConsole;
        private IChangeEnemyHUD _changeEnemyHUD;
        private IChangeSprite _changeSprite;
        private CoroutineManager _coroutineRunner;
        private IResourcesStorageProvider _resourcesStorageProvider;
        private IProvideEnemyHUDResources _provideEnemyHudResources;
        private IShowTurn _showTurn;
        private GameData _gameData;
        private ClickableEntity _clickableEnemy;
        private AnimatorChanger _animatorChanger;
        /// <summary>
        /// True until the first non-null request has been handled; on that first reply it forces a
        /// background apply and a command button refresh.
        /// </summary>
        private bool _gameStart = true;
        /// <summary>
        /// Set by any response carrying an enemy and cleared by a battle end; while it is false the
        /// turn objects are hidden after each response.
        /// </summary>
        private bool inBattle = false;
        private BackgroundSpriteResources _backgroundSpriteResources;
        private SpritesLoader _spritesLoader = new SpritesLoader();
        private GraphicDataLoader _graphicDataLoader;
        private IProvideTimerData _provideTimerData;

        public ViewResponsesHandler(IChangeConsole changeConsole, IChangeEnemyHUD changeEnemyHUD, IChangeSprite changeEnemySprite, CoroutineManager coroutineRunner, IResourcesStorageProvider resourcesStorageProvider)
        {
            _changeConsole = changeConsole;
            _changeEnemyHUD = changeEnemyHUD;
            _changeSprite = changeEnemySprite;
            _coroutineRunner = coroutineRunner;
            _resourcesStorageProvider = resourcesStorageProvider;
            _gameData = _resourcesStorageProvider.GetResourcesStorage.GameData;
            _showTurn = new TurnShower(_resourcesStorageProvider);
            _clickableEnemy = _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(ObjectVariants)].Assets[ObjectVariants.ENEMY].GetComponent<ClickableEntity>();
            _animatorChanger = new AnimatorChanger(_resourcesStorageProvider);
            _backgroundSpriteResources = _resourcesStorageProvider.GetResourcesStorage.BackgroundSpriteResources;
            _graphicDataLoader = new GraphicDataLoader(resourcesStorageProvider);
        }
        public void SolveResponses(RequestModel requestModel)
        {
            if (requestModel != null)
            {
                // Frame rate from the last unscaled frame time, truncated: a 0.5 s frame gives 2,
                // a 0.6 s frame gives 1.
                int fps = (int)(1.0f / Time.unscaledDeltaTime);
                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    ResponseModel responseModel = requestModel.responses[i];
                    if (responseModel.type == "STATE")
                    {
                        // The HUD resources are loaded only on STATE responses, and the ENCOUNTER
                        // branch and PlayStatsChangeAnimation read them, so a STATE response must
                        // have arrived first.
                        _provideEnemyHudResources = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.Enemy_HUD, _resourcesStorageProvider).GetComponent<EnemyHUDResources>();
                        if (responseModel.name != null)
                        {
                            SetDock(responseModel);
                        }
                        // On the first reply this passes start=true, so the chosen background is
                        // applied even when it is already active. A reply without data has no hop.
                        SwitchBackground(requestModel.data ?? new RequestDataModel(), _gameStart);
                    }

                    if (responseModel.enemy != null)
                    {
                        // PvP battle types use the enemy's skin and pve uses its name; any other
                        // type only renames the HUD.
                        if (responseModel.b_type != null)
                        {
                            if (responseModel.b_type == "pvp_attack" || responseModel.b_type == "pvp_defend")
                            {
                                SetUpEnemy(responseModel.enemy, true);

                            }
                            if (responseModel.b_type == "pve")
                            {
                                SetUpEnemy(responseModel.enemy, false);
                            }
                            _changeEnemyHUD.SetName(responseModel.enemy.title);
                        }
                        // Any response with an enemy starts or continues a battle and updates the
                        // turn side, the HUD and the stat animations, whether or not b_type is
                        // set.
                        inBattle = true;
                        _showTurn.SwitchTurn(responseModel.side);
                        _changeEnemyHUD.RebootHUD(responseModel.enemy);
                        PlayStatsChangeAnimation();
                    }

                    if (responseModel.type == "ARRIVE")
                    {
                        SetDock(responseModel);

                    }

                    if (responseModel.type == "ENCOUNTER" || responseModel.type == "PVP_ASSAULT" || responseModel.type == "PVP_INCOMING")
                    {
                        // A new encounter resets both enemy bars to full and makes the enemy
                        // clickable.
                        _provideEnemyHudResources.GetEnemyViewStats().HpImage.fillAmount = 1; _provideEnemyHudResources.GetEnemyViewStats().DefImage.fillAmount = 1;
                        _clickableEnemy.SwitchCollider(true);
                    }
                    // These checks come after the enemy branch, so a response that carries both an
                    // enemy and an end type still leaves the battle off.
                    if (responseModel.type == "WIN" || responseModel.type == "LOSE" || responseModel.type == "FLEE" || responseModel.type == "ROUT")
                    {
                        inBattle = false;
                        _clickableEnemy.SwitchCollider(false);
                    }
                    if (responseModel.msg != "" && responseModel.msg != null)
                    {
                        _changeConsole.ChangeConsoleText(responseModel.msg);

                    }

                    // Checked per response, so the turn objects hide as soon as a battle ends
                    // within the batch.
                    if (!inBattle)
                    {
                        _showTurn.DisactivateTurnGameObjects();
                    }
                }
                if (requestModel.data != null)
                {
                    // This second background pass runs only when the last frame took at most 0.5
                    // s, that is when fps truncates to 2 or more, and it never forces a reapply.
                    if (fps > 1)
                    {
                        SwitchBackground(requestModel.data, false);
                    }
                }
                // Command button views are set after the first reply and after every MODE reply,
                // so each mode button shows the server's mode.
                if(_gameStart || Array.Exists(requestModel.responses, response => response.type == "MODE"))
                {
                    foreach (var commandButton in _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(CommandButtonVariants)].Assets.Values)
                    {
                        commandButton.GetComponent<CommandButton>().SetView();
                    }
                    // Clearing the flag here also means later STATE replies pass start=false to
                    // SwitchBackground.
                    _gameStart = false;
                }
            }
        }

        /// <summary>
        /// Unloads the current dock data before loading the one named in the response. The same
        /// name is parsed case-sensitively as the dock animator variant and is used as the dock
        /// sprite key.
        /// </summary>
        private void SetDock(ResponseModel responseModel)
        {
            _graphicDataLoader.UnLoadDockData();
            _graphicDataLoader.LoadDockData(responseModel.name);
            DockAnimatorControllerVariants variant = DockAnimatorControllerVariants.DEFAULT;
            DockAnimatorControllerVariants.TryParse(responseModel.name, out variant);
            _animatorChanger.SetAnimator(ObjectVariants.DOCK, variant, false);
            _changeSprite.SetSpriteByString(ObjectVariants.DOCK, responseModel.name, false);
        }

        /// <summary>
        /// Fills the enemy stats panel and writes the same power value to the enemy HUD. max_hp and
        /// max_def are strings parsed as integers, so a non-numeric value throws a FormatException.
        /// </summary>
        private void SetEnemyStats(EnemyModel enemyModel)
        {
            EnemyStatsView enemyStats = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.ENEMY_STATS, _resourcesStorageProvider).GetComponent<EnemyStatsView>();
            enemyStats.NameText.text = enemyModel.title;
            enemyStats.HpText.text = "HP: " + enemyModel.max_hp;
            enemyStats.DefText.text = "DEF: " + enemyModel.max_def;
            enemyStats.AccuracyText.text = "ACC: " + enemyModel.acc;
            enemyStats.AttackText.text = "ATK: " + enemyModel.atk;
            enemyStats.MobilityText.text = "MOB: " + enemyModel.man;
            // Weighted sum of the stats. Example: hp 100, def 50, atk 10, acc 5, man 5, spd 20
            // give 30 + 15 + 15 + 6 + 6 + 6 = 78, shown as PWR: 78.
            float power = (int.Parse(enemyModel.max_hp) * 0.3f) + (int.Parse(enemyModel.max_def) * 0.3f) + enemyModel.atk * 1.5f + enemyModel.acc * 1.2f + enemyModel.man * 1.2f + enemyModel.spd * 0.3f;
            enemyStats.PowerText.text = "PWR: " + power.ToString("0");
            enemyStats.SpeedText.text = "SPD: " + enemyModel.spd;
            EnemyHUDResources enemyHUDResources = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.Enemy_HUD, _resourcesStorageProvider).GetComponent<EnemyHUDResources>();
            enemyHUDResources.GetEnemyViewStats().PwrText.text = "PWR: " + power.ToString("0");
        }

        /// <summary>
        /// The 20 half-open hop ranges below are 2000 wide, except one of 4000, and together they
        /// tile 0 to 42000 without overlap. So at most one call changes BackgroundVariant, and a
        /// hop outside that span leaves it unchanged. Example: hop 5000 falls in 4000-6000, giving
        /// MIST_ORANGE before MORNING_END_HOUR UTC and MIST_GREEN from then on.
        /// </summary>
        private void SwitchBackground(RequestDataModel requestDataModel, bool start = false)
        {
            int hour = DateTime.UtcNow.Hour;
            BackgroundVariants previousBackground = _gameData.BackgroundVariant;
            SetBackByHopTime(requestDataModel, hour, 0, 2000, BackgroundVariants.AUQA_VIOLET, BackgroundVariants.AUQA_PINK);
            SetBackByHopTime(requestDataModel, hour, 36000, 38000, BackgroundVariants.AUQA_VIOLET, BackgroundVariants.AUQA_PINK);
            SetBackByHopTime(requestDataModel, hour, 2000, 4000, BackgroundVariants.AUQA_BLUE, BackgroundVariants.AUQA_DARK_BLUE);
            SetBackByHopTime(requestDataModel, hour, 34000, 36000, BackgroundVariants.AUQA_BLUE, BackgroundVariants.AUQA_DARK_BLUE);
            SetBackByHopTime(requestDataModel, hour, 38000, 42000, BackgroundVariants.AUQA_ORANGE, BackgroundVariants.AUQA_GREEN);

            SetBackByHopTime(requestDataModel, hour, 4000, 6000, BackgroundVariants.MIST_ORANGE, BackgroundVariants.MIST_GREEN);
            SetBackByHopTime(requestDataModel, hour, 28000, 30000, BackgroundVariants.MIST_ORANGE, BackgroundVariants.MIST_GREEN);
            SetBackByHopTime(requestDataModel, hour, 6000, 8000, BackgroundVariants.MIST_VIOLET, BackgroundVariants.MIST_PINK);
            SetBackByHopTime(requestDataModel, hour, 30000, 32000, BackgroundVariants.MIST_VIOLET, BackgroundVariants.MIST_PINK);
            SetBackByHopTime(requestDataModel, hour, 8000, 10000, BackgroundVariants.MIST_DARK_BLUE, BackgroundVariants.MIST_BLUE);
            SetBackByHopTime(requestDataModel, hour, 32000, 34000, BackgroundVariants.MIST_DARK_BLUE, BackgroundVariants.MIST_BLUE);

            SetBackByHopTime(requestDataModel, hour, 10000, 12000, BackgroundVariants.TITAN_ORANGE, BackgroundVariants.TITAN_GREEN);
            SetBackByHopTime(requestDataModel, hour, 22000, 24000, BackgroundVariants.TITAN_ORANGE, BackgroundVariants.TITAN_GREEN);
            SetBackByHopTime(requestDataModel, hour, 12000, 14000, BackgroundVariants.TITAN_VIOLET, BackgroundVariants.TITAN_PINK);
            SetBackByHopTime(requestDataModel, hour, 24000, 26000, BackgroundVariants.TITAN_VIOLET, BackgroundVariants.TITAN_PINK);
            SetBackByHopTime(requestDataModel, hour, 14000, 16000, BackgroundVariants.TITAN_DARK_BLUE, BackgroundVariants.TITAN_BLUE);
            SetBackByHopTime(requestDataModel, hour, 26000, 28000, BackgroundVariants.TITAN_DARK_BLUE, BackgroundVariants.TITAN_BLUE);

            SetBackByHopTime(requestDataModel, hour, 16000, 18000, BackgroundVariants.CLOCK_ORANGE, BackgroundVariants.CLOCK_GREEN);
            SetBackByHopTime(requestDataModel, hour, 18000, 20000, BackgroundVariants.CLOCK_VIOLET, BackgroundVariants.CLOCK_PINK);
            SetBackByHopTime(requestDataModel, hour, 20000, 22000, BackgroundVariants.CLOCK_DARK_BLUE, BackgroundVariants.CLOCK_BLUE);

            // A full setup runs when the chosen background object is inactive; an already active
            // one is reapplied only on start, without setup.
            if (!_resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(BackgroundVariants)].Assets[_gameData.BackgroundVariant].activeSelf)
            {
                SetBackground(previousBackground, true);
            }
            else
                if (start)
                {
                    SetBackground(previousBackground, false);
                }
        }

        /// <summary>
        /// The new variant's sprites are loaded before the switch, and the previous variant's
        /// sprites are unloaded last, after the switch and the cloud coroutine start.
        /// </summary>
        private void SetBackground(BackgroundVariants previousBackground, bool set)
        {
            _spritesLoader.LoadBackgoundSprites(_gameData.BackgroundVariant, _backgroundSpriteResources);
            if (set)
            {
                new BackgroundsSettUpper(_resourcesStorageProvider, _coroutineRunner).SetUp(_gameData.BackgroundVariant);
            }
            new BackgroundSwitcher(_resourcesStorageProvider, _coroutineRunner).SwitchTo(_gameData.BackgroundVariant);

            new BackgroundSwitcher(_resourcesStorageProvider, _coroutineRunner).StartCloudCoroutine(_gameData.BackgroundVariant);
            _spritesLoader.UnLoadBackgroundSprites(previousBackground, _backgroundSpriteResources);
        }

        private void SetBackByHopTime(RequestDataModel requestDataModel, int hourTime, int minZoneBorder, int maxZoneBorder, BackgroundVariants morningBack, BackgroundVariants dayBack)
        {
            // The range is half-open: a hop equal to maxZoneBorder belongs to the next range.
            if (requestDataModel.hop >= minZoneBorder && requestDataModel.hop < maxZoneBorder)
            {
                // The hour is read in UTC; hours from 0 up to MORNING_END_HOUR pick the morning
                // variant, and any later hour picks the day variant.
                if (hourTime >= 0 && hourTime < GameConstants.MORNING_END_HOUR)
                {
                    _gameData.BackgroundVariant = morningBack;
                }
                else
                {
                    _gameData.BackgroundVariant = dayBack;
                }
            }
        }

        /// <summary>
        /// A missing name falls back to basilisk00; for PvP the name is replaced by SKIN_ plus the
        /// skin number, so skin 3 gives SKIN_3. The previous enemy data is unloaded before the new
        /// set loads, and the second LoadEnemyData argument is true only for non-PvP enemies.
        /// </summary>
        private void SetUpEnemy(EnemyModel enemyModel, bool pvp)
        {
            string name = "";
            name = enemyModel.name != null ? enemyModel.name : "basilisk00";
            if (pvp)
                name ="SKIN_"+ enemyModel.skin.ToString();
            _graphicDataLoader.UnLoadEnemyData();
            _graphicDataLoader.LoadEnemyData(name, !pvp);
            _animatorChanger.SetAnimator(ObjectVariants.ENEMY, EnemyAnimatorControllerVariants.DEFAULT, pvp, name);

            _clickableEnemy.ChangeEntityBounds();
            _changeEnemyHUD.RebootHUD(enemyModel);
            _changeSprite.SetSpriteByString(ObjectVariants.ENEMY, name, pvp, enemyModel.skin);
            SetEnemyStats(enemyModel);
        }

        /// <summary>
        /// Animates the enemy HP and DEF bars from current over maximum values, and the change
        /// texts from current against previous values, all read through a provider over the shared
        /// GameData. It reads the HUD resources loaded on a STATE response.
        /// </summary>
        public void PlayStatsChangeAnimation()
        {
            IProvideGameData provideGameData = new GameDataProvider(_resourcesStorageProvider.GetResourcesStorage.GameData);
            IStatsChangeAnimation statsChangeAnimator = new StatsChangeAnimator(_coroutineRunner);

            statsChangeAnimator.PlayStatChangeAnimation(_provideEnemyHudResources.GetEnemyViewStats().HpImage, provideGameData.GetEnemyHP, provideGameData.GetEnemyMaxHP, false, null);
            statsChangeAnimator.PlayStatTextChangeAnimation(_provideEnemyHudResources.GetEnemyViewStats().HpChangeText, provideGameData.GetEnemyHP, provideGameData.GetPreviousEnemyHP, true);
            statsChangeAnimator.PlayStatChangeAnimation(_provideEnemyHudResources.GetEnemyViewStats().DefImage, provideGameData.GetEnemyDef, provideGameData.GetEnemyMaxDef, false, null);
            statsChangeAnimator.PlayStatTextChangeAnimation(_provideEnemyHudResources.GetEnemyViewStats().DefChangeText, provideGameData.GetEnemyDef, provideGameData.GetPreviousEnemyDef, false);
        }
    }
}
