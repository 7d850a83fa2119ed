/*
 * Builds the game's states and the one-time setup that wires the UI to incoming JSON messages.
 * GameStateInitializer creates one instance of each state keyed by its Type, most sharing one
 * AssetSwitcher, and StateMachine enters them by that key. InitializationState.Enter builds the
 * button logic, attaches every response handler to JSMessageReceiver.OnJsonReceive, sets up panel
 * controllers and links buttons to panels. SetUpResponses must run before SetUpControllers because
 * it assigns the profile controller used there. The login, navigate and restart states toggle
 * their own object groups on Enter and Exit.
 */
using Core.Controllers;
using Data;
using Models;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Core
{
    /// <summary>
    /// Enter never calls ChangeState itself; later transitions come from the login button handler,
    /// the restart button, or the StateChangers passed to two response handlers.
    /// </summary>
    public class InitializationState : AState
    {
        /// <summary>
        /// The machine that owns this state; the login button captures it, and it is wrapped in
        /// StateChangers for handlers and the restart button.
        /// </summary>
        private readonly StateMachine _owner;
        /// <summary>
        /// Supplies the JS subscriber that SetUpResponses switches on after all handlers are
        /// attached.
        /// </summary>
        private readonly ISetUpSubscriber _setUpSubscriber;
        private ISetUpButtons _setUpButtons;

        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        /// <summary>
        /// Built at the start of Enter and passed to ArtifactsResponseHandler, so it must exist
        /// before SetUpResponses runs.
        /// </summary>
        private IProvideRequestButtonRealisation _provideRequestButtonRealisation;
        /// <summary>
        /// One instance shared by both button realisations and by the OnJsonReceive subscription.
        /// </summary>
        private CurrentCommandChanger _currentCommandChanger;
        private readonly IAssetSwitcher _assetSwitcher;

        private readonly CoroutineManager _coroutineRunner;

        private readonly JSMessageReceiver _messageReceiver;
        /// <summary>
        /// Named root transforms handed to InteractionViewSwitcher.SetUp at the end of
        /// SetUpButtons.
        /// </summary>
        private readonly Dictionary<string, Transform> _roots;
        private readonly CoinsStorage _coinsStorage;

        /// <summary>
        /// Passed to several handlers and controllers and to both button realisations.
        /// </summary>
        private IProvideGameData _provideGameData;
        /// <summary>
        /// A loader over the storage's GameData, given only to the command button realisation.
        /// </summary>
        private ILoadGameData _loadGameData;
        /// <summary>
        /// JSCommandSender.onNFTImagedDownloaded is read on every call, not when this field is set,
        /// so listeners added later are still invoked. With no listeners attached, the call does
        /// nothing.
        /// </summary>
        private Action<NFTCardModel[]> onNFTImageDownload = cards => JSCommandSender.onNFTImagedDownloaded?.Invoke(cards);
        /// <summary>
        /// One press-action owner shared by the command and request button realisations.
        /// </summary>
        private IProvideButtonPressAction _buttonPressAction = new ButtonPressActionOwner();

        /// <summary>
        /// Reused for most prefab lookups in this class; the Get*Controller helpers and Enter
        /// create their own AssetProvider instances.
        /// </summary>
        private AssetProvider _assetProvider = new AssetProvider();
        /// <summary>
        /// Null until SetUpResponses assigns it; SetUpControllers and NFTResponsesHandler then use
        /// this one instance.
        /// </summary>
        private ProfileController _profileController;

        /// <summary>
        /// Only stores dependencies and builds the switcher plus the game data provider and loader
        /// from the storage's GameData. All UI wiring waits for Enter.
        /// </summary>
        public InitializationState(StateMachine owner, ISetUpSubscriber setUpSubscriber, IResourcesStorageProvider resourcesStorageProvider,
            CoroutineManager coroutineRunner, JSMessageReceiver messageReceiver, Dictionary<string, Transform> roots, CoinsStorage coinsStorage)
        {
            _owner = owner;
            _setUpSubscriber = setUpSubscriber;
            _resourcesStorageProvider = resourcesStorageProvider;
            _coroutineRunner = coroutineRunner;
            _messageReceiver = messageReceiver;
            _roots = roots;
            _coinsStorage = coinsStorage;
            _assetSwitcher = new AssetSwitcher(resourcesStorageProvider);
            _provideGameData = new GameDataProvider(_resourcesStorageProvider.GetResourcesStorage.GameData);
            _loadGameData = new GameDataLoader(_resourcesStorageProvider.GetResourcesStorage.GameData);
        }

        /// <summary>
        /// With no await inside, the whole setup runs synchronously in a fixed order: button logic
        /// objects, response handlers, object hiding, font size, controllers, settings, console
        /// view, switch buttons, then command and request buttons.
        /// </summary>
        public async override void Enter()
        {
            // Created first because both realisations below take it and SetUpResponses subscribes
            // it to OnJsonReceive.
            _currentCommandChanger = new CurrentCommandChanger(_messageReceiver, _resourcesStorageProvider);
            // GetConsoleChanger builds a new ConsoleLogChanger on each call, so the two
            // realisations hold separate changers over the console panel's resources.
            _provideRequestButtonRealisation = new RequestButtonRealisations(GetConsoleChanger(), _buttonPressAction, _currentCommandChanger, _provideGameData);
            IProvideCommandButtonRealisation commandButtonsRealisation
                = new CommandButtonRealisations(GetConsoleChanger(), 
                    _provideGameData, 
                    _buttonPressAction, 
                    _currentCommandChanger,
                    _loadGameData);
            // Must run before SetUpControllers, which reads _profileController. In the other order
            // that field is still null, and SetUpControllers throws on
            // profileController.SetUpButtonDependencies.
            SetUpResponses();

            _assetSwitcher.SwitchAllObjectsOff();
            GetConsoleChanger().ChangeTextsFontSize(_provideGameData.GetFontSize);
            SetUpControllers();
            new SettingsSetUpper(_resourcesStorageProvider).SetUpSettings();

            new ConsoleViewChanger(new AssetProvider().GetAssetPrefab<UIPanelVariants>(
                UIPanelVariants.CONSOLE_LOG, _resourcesStorageProvider).GetComponent<ConsoleLogViewResources>()).SetUp();

            SetUpButtons();

            // Command buttons are set up before request buttons, each with the realisation built
            // at the top of Enter.
            _setUpButtons = new ButtonsSetUpper(_resourcesStorageProvider, _provideGameData);
            _setUpButtons.SetUpCommandButtons(commandButtonsRealisation);
            _setUpButtons.SetUpRequestButtons(_provideRequestButtonRealisation);
        }

        /// <summary>
        /// Attaches each UI controller to its view and button, then calls its setup; the settings
        /// controller only has its sliders set up.
        /// </summary>
        private void SetUpControllers()
        {
            IUIController leaderboardController = GetLeaderboardController();
            // Relies on SetUpResponses having run first; this is the same instance given to
            // NFTResponsesHandler.
            ProfileController profileController = _profileController;
            // The leaderboard button is read as a SwitchButton while the stats button below is
            // read as a ButtonView, so each prefab must carry that component.
            leaderboardController.SetUpButtonDependencies(_assetProvider.GetAssetPrefab<UIButtonVariants>(UIButtonVariants.LEADERBOARD, 
                _resourcesStorageProvider).GetComponent<SwitchButton>());
            leaderboardController.SetUp();

            profileController.SetUpButtonDependencies(_assetProvider.GetAssetPrefab<UIButtonVariants>(UIButtonVariants.STATS,
                _resourcesStorageProvider).GetComponent<ButtonView>());
            profileController.SetUp();

            GetReportPanelController().SetUp();
            GetRewardController().SetUp();
            GetSettingsPanelController().SetupSliders();
        }

        /// <summary>
        /// Builds sixteen response handlers and attaches each one, plus the command changer, to
        /// OnJsonReceive, then turns on the JS subscriber. Every received message is offered to all
        /// of them in subscription order.
        /// </summary>
        private void SetUpResponses()
        {
            IResponsesHandler soundsResponses = new SoundsResponsesHandler(_resourcesStorageProvider);
            IResponsesHandler playerResponses = new PlayerResponseHandler(_resourcesStorageProvider, _coroutineRunner);
            IResponsesHandler tutorialResponses = new TutorialResponsesHandler(_resourcesStorageProvider);
            IResponsesHandler diaryResponses = new DiaryResponsesHandler(_assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.DIARY,
                _resourcesStorageProvider).GetComponent<DiaryPanelView>());
            IResponsesHandler buttonsResonses = new ButtonsResponesHandler(_resourcesStorageProvider, _coroutineRunner);
            // Two separate StateChanger instances over the same machine let the debug and backend
            // handlers switch states.
            IResponsesHandler debugerResponses = new ServerDebugResponsesHandler(_resourcesStorageProvider, _coroutineRunner, new StateChanger(_owner));
            IResponsesHandler backendResponses = new BackendResponsesHandler(new StateChanger(_owner), _resourcesStorageProvider, _coinsStorage);
            IResponsesHandler animatorsHandler = new AnimationsResponsesHandler(_resourcesStorageProvider, _coroutineRunner);
            IResponsesHandler capitanResponses = new CapitanResponsesHandler(_resourcesStorageProvider, _coroutineRunner);
            // onNFTImageDownload raises JSCommandSender.onNFTImagedDownloaded for this handler and
            // the bank handler; the close button and the tabs share this one profile controller.
            _profileController = GetPlayerProfileController();
            IResponsesHandler nftHandler = new NFTResponsesHandler(_resourcesStorageProvider, _profileController,
                onNFTImageDownload, _coroutineRunner);
            IResponsesHandler stashHandler = new StashResponseHandler(_assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.STASH,
                _resourcesStorageProvider).GetComponent<StashView>(), _resourcesStorageProvider.GetResourcesStorage.ArtefactsInfoStorage, _resourcesStorageProvider,
                _provideGameData);
            IResponsesHandler shopHandler = new ShopResponseHandler(_assetProvider.GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.SHOP,
                _resourcesStorageProvider).GetComponent<ShopPanelView>(), _resourcesStorageProvider.GetResourcesStorage.ArtefactsInfoStorage, _provideGameData,
                _resourcesStorageProvider);
            // Takes the inventory, player profile and stash views plus the request button
            // realisation, so _provideRequestButtonRealisation must already be set when this runs.
            IResponsesHandler artifactsResponseHandler = new ArtifactsResponseHandler(_assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.INVENTORY,
                _resourcesStorageProvider).GetComponent<EntitiesInventoryView>(), _assetProvider.GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.PLAYER_PROFILE,
                _resourcesStorageProvider).GetComponent<PlayerProfileView>(), _assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.STASH,
                _resourcesStorageProvider).GetComponent<StashView>(), _provideRequestButtonRealisation, _provideGameData, _resourcesStorageProvider.GetResourcesStorage.ArtefactsInfoStorage);
            IResponsesHandler bankResponseHandler = new BankResponseHandler(_assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.BANK, _resourcesStorageProvider).GetComponent<BankPanelView>(),
                _resourcesStorageProvider, _provideGameData, _coroutineRunner, onNFTImageDownload);
            // Uses the BuyDoubloonsPanel inside the bank panel, found by the same BANK lookup the
            // bank handler uses above.
            IResponsesHandler doubloonsResponseHandler = new DoubloonsResponseHandler(_assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.BANK, 
                _resourcesStorageProvider).GetComponent<BankPanelView>().BuyDoubloonsPanel, _provideGameData);
            IResponsesHandler crewResponseHandler = new CrewResponsesHandler(_coroutineRunner, _provideGameData, _assetProvider, _resourcesStorageProvider);

            // Delegates run in subscription order, so the backend handler sees each message first
            // and the crew handler last among the handlers.
            _messageReceiver.OnJsonReceive += backendResponses.SolveResponses;
            _messageReceiver.OnJsonReceive += playerResponses.SolveResponses;
            _messageReceiver.OnJsonReceive += debugerResponses.SolveResponses;
            _messageReceiver.OnJsonReceive += buttonsResonses.SolveResponses;
            _messageReceiver.OnJsonReceive += animatorsHandler.SolveResponses;
            _messageReceiver.OnJsonReceive += artifactsResponseHandler.SolveResponses;
            _messageReceiver.OnJsonReceive += capitanResponses.SolveResponses;
            _messageReceiver.OnJsonReceive += nftHandler.SolveResponses;
            _messageReceiver.OnJsonReceive += shopHandler.SolveResponses;
            _messageReceiver.OnJsonReceive += diaryResponses.SolveResponses;
            _messageReceiver.OnJsonReceive += bankResponseHandler.SolveResponses;
            _messageReceiver.OnJsonReceive += tutorialResponses.SolveResponses;
            _messageReceiver.OnJsonReceive += soundsResponses.SolveResponses;
            _messageReceiver.OnJsonReceive += doubloonsResponseHandler.SolveResponses;
            _messageReceiver.OnJsonReceive += stashHandler.SolveResponses;
            _messageReceiver.OnJsonReceive += crewResponseHandler.SolveResponses;
            // Subscribed after all handlers, so it runs only after every handler has processed the
            // same message.
            _messageReceiver.OnJsonReceive += _currentCommandChanger.ResetCommandsOnUpdate;

            // Enabled only after all handlers and the command changer are attached to
            // OnJsonReceive.
            _setUpSubscriber.SetUpSubscriberToJs().SubscribeAllActions();
        }

        /// <summary>
        /// Points each switch button at the panel it controls, then attaches the login, register
        /// and restart handlers, and finally sets up interaction views.
        /// </summary>
        private void SetUpButtons()
        {
            SetSwitchButton(UIButtonVariants.DIARY, UIPanelVariants.DIARY);
            SetSwitchButton(ConstantsData.SHOP_BUTTON, UIWindowPanelVariants.SHOP);
            SetSwitchButton(DockGameplayButtonsVariants.BANK, UIPanelVariants.BANK);
            SetSwitchButton(ConstantsData.STASH_BUTTON, UIPanelVariants.STASH);
            SetSwitchButton(UIButtonVariants.REPORT, UIPanelVariants.REPORT);
            SetSwitchButton(UIButtonVariants.SETTINGS, UIPanelVariants.SETTINGS);
            // The player and enemy inventory buttons both get the panel looked up under
            // UIPanelVariants.INVENTORY.
            SetSwitchButton(PlayerGameplayButtonsVariants.INVENTORY, UIPanelVariants.INVENTORY);
            SetSwitchButton(EnemyGameplayButtonsVariants.INVENTORY, UIPanelVariants.INVENTORY);
            SetSwitchButton(EnemyGameplayButtonsVariants.ENEMY_STATS, UIPanelVariants.ENEMY_STATS);
            SetSwitchButton(UIButtonVariants.LEADERBOARD, UIWindowPanelVariants.LEADERBOARD);
            SetSwitchButton(UIButtonVariants.STATS, UIWindowPanelVariants.PLAYER_PROFILE);
            // The hire button gets the HirePanel child object of the hire panel's view rather than
            // an object looked up by enum, so it uses the GameObject overload.
            SetSwitchButton(DockGameplayButtonsVariants.HIRE, _assetProvider.GetAssetPrefab<UIPanelVariants>(
                UIPanelVariants.HIRE, _resourcesStorageProvider)
                .GetComponent<HirePanelView>().HirePanel.gameObject);

            LoginPanelView loginPanelView = _assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.LOGIN, _resourcesStorageProvider).GetComponent<LoginPanelView>();
            // The lambda captures loginPanelView, so each press reads CanLogin at that moment.
            loginPanelView.LoginButton.OnButtonPressed += () =>
            {
                if (loginPanelView.CanLogin)
                {
                    // ChangeState exits the current state and enters GameStartState before the two
                    // SetActive calls below run.
                    _owner.ChangeState(typeof(GameStartState));
                    loginPanelView.LoginErrorTextObject.gameObject.SetActive(true);
                    loginPanelView.RegisterButton.gameObject.SetActive(true);
                }
                else
                {
                    // When login is not allowed, the state stays unchanged and only the alert
                    // canvas group is animated.
                    new UIAnimator().CanvasGroupFadeAnimation(loginPanelView.AlertCanvasGroup, 1f, 2f);
                }
            };

            loginPanelView.RegisterButton.OnButtonPressed += () =>
            {
                // Opens the game URL from game data through Unity's Application.OpenURL.
                Application.OpenURL(_provideGameData.GetGameURL);
            };

            // A restart press goes to the state named restart on WebGL builds and to login
            // elsewhere, then hides the restart button and the login error text.
            _assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.SERVER_DEBUGGER, _resourcesStorageProvider).GetComponent<ServerDebuggerView>()
                .RestartButton.OnButtonPressed += () =>
                {
                    if (Application.platform == RuntimePlatform.WebGLPlayer)
                    {
                        new StateChanger(_owner).ChangeStateByType("restart");
                    }
                    else
                    {
                        new StateChanger(_owner).ChangeStateByType("login");
                    }

                    new ServerDebugService(_resourcesStorageProvider).SwitchRestartButton(false);
                    loginPanelView.LoginErrorTextObject.gameObject.SetActive(false);
                };

            new InteractionViewSwitcher(_resourcesStorageProvider).SetUp(_roots);
        }

        /// <summary>
        /// Builds a fresh ProfileController on each call; SetUpResponses calls it once and stores
        /// the result.
        /// </summary>
        private ProfileController GetPlayerProfileController()
        {
            PlayerProfileView playerProfileView = new AssetProvider().GetAssetPrefab<UIWindowPanelVariants>(
                UIWindowPanelVariants.PLAYER_PROFILE, _resourcesStorageProvider).GetComponent<PlayerProfileView>();

            return new ProfileController(playerProfileView, _provideGameData);
        }

        /// <summary>
        /// Finds the button object by its enum, takes its SwitchButton component and sets its Panel
        /// to the object found by the panel enum. The button object must carry a SwitchButton, or
        /// the assignment throws a NullReferenceException.
        /// </summary>
        private void SetSwitchButton(Enum buttonEnum, Enum panelEnum)
            => _assetProvider.GetAssetPrefab<Enum>(buttonEnum, _resourcesStorageProvider).GetComponent<SwitchButton>().Panel = _assetProvider.GetAssetPrefab<Enum>(panelEnum, _resourcesStorageProvider);

        /// <summary>
        /// Same as above, but for a panel object already in hand, as with the hire panel.
        /// </summary>
        private void SetSwitchButton(Enum buttonEnum, GameObject panel)
            => _assetProvider.GetAssetPrefab<Enum>(buttonEnum, _resourcesStorageProvider).GetComponent<SwitchButton>().Panel = panel;

        /// <summary>
        /// The leaderboard controller gets the resources both directly and through a
        /// LeaderBoardChanger that also holds the coroutine runner and game data.
        /// </summary>
        private IUIController GetLeaderboardController()
        {
            LeaderboardResources leaderboardResources = new AssetProvider().GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.LEADERBOARD,
                _resourcesStorageProvider).GetComponent<LeaderboardResources>();

            return new LeaderboardController(leaderboardResources,
                new LeaderBoardChanger(leaderboardResources, _coroutineRunner, _provideGameData));
        }

        private IUIController GetRewardController()
        {
            RewardsPanelView rewardsPanelView = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.REWARD, 
                _resourcesStorageProvider).GetComponent<RewardsPanelView>();

            return new RewardController(rewardsPanelView, _coroutineRunner);
        }

        /// <summary>
        /// Looks up the console resources by interface through GetComponent, so any component
        /// implementing IProvideConsoleResources on the console panel is used.
        /// </summary>
        private IChangeConsole GetConsoleChanger()
        {
            IProvideConsoleResources resources = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.CONSOLE_LOG,
                _resourcesStorageProvider).GetComponent<IProvideConsoleResources>();

            return new ConsoleLogChanger(resources);
        }

        private ReportPanelController GetReportPanelController()
        {
            ReportPanelView resources = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.REPORT, _resourcesStorageProvider)
                .GetComponent<ReportPanelView>();

            return new ReportPanelController(resources, _coroutineRunner, _provideGameData);
        }

        private SettingsController GetSettingsPanelController()
        {
            SettingsPanel panel = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.SETTINGS, _resourcesStorageProvider)
                .GetComponent<SettingsPanel>();

            return new SettingsController(panel);
        }
    }

    /// <summary>
    /// Shows only the login panel on Enter and hides it on Exit.
    /// </summary>
    public class LoginState : AState
    {
        private IAssetSwitcher _switcher;

        private Enum[] _stateAssetsEnums = new Enum[]
        {
            UIPanelVariants.LOGIN,
        };

        public LoginState(IAssetSwitcher switcher)
        {
            _switcher = switcher;
        }

        public override void Enter()
        {
            _switcher.SwitchObjectsByConstants(_stateAssetsEnums, true);
        }

        public override void Exit()
        {
            _switcher.SwitchObjectsByConstants(_stateAssetsEnums, false);
        }
    }

    /// <summary>
    /// On Enter, shows the shared navigation group, makes the back button non-interactable and the
    /// front one interactable, and sets the direction view off. NavigateFrontState does the mirror
    /// image.
    /// </summary>
    public class NavigateBackState : AState
    {
        private IAssetSwitcher _switcher;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private IProvideGameData _gameData;

        private Enum[] _stateAssetsEnums = new Enum[]
        {
            CommandButtonVariants.EXPLORE_COMMAND,
            RequestButtonVariants.NAVIGATE_BACK,
            RequestButtonVariants.NAVIGATE_FRONT,
            PlayerRequestButtonVariants.REPAIR,
            PlayerGameplayButtonsVariants.INVENTORY,
            UIPanelVariants.DIRECTTION,
        };

        public NavigateBackState(IAssetSwitcher switcher, IResourcesStorageProvider resourcesStorageProvider)
        {
            _switcher = switcher;
            _resourcesStorageProvider = resourcesStorageProvider;
            _gameData = new GameDataProvider(_resourcesStorageProvider.GetResourcesStorage.GameData);
        }

        public override void Enter()
        {
            _switcher.SwitchObjectsByConstants(_stateAssetsEnums, true);
            _switcher.SwitchButtonInteraction(RequestButtonVariants.NAVIGATE_BACK, false);
            _switcher.SwitchButtonInteraction(RequestButtonVariants.NAVIGATE_FRONT, true);
            _switcher.SwitchDirectionView(false);
        }

        /// <summary>
        /// Each UseStateUpdate call moves the background mover chosen by the current background
        /// variant; ?. skips the move when the stored mover is null.
        /// </summary>
        public override void Update()
        {
            _resourcesStorageProvider.GetResourcesStorage.BackgroundMovers[_gameData.GetBackgroundVariant]?.Move();
        }

        /// <summary>
        /// Hides the group but leaves the two buttons' interactable flags as Enter set them.
        /// </summary>
        public override void Exit()
        {
            _switcher.SwitchObjectsByConstants(_stateAssetsEnums, false);
        }
    }

    /// <summary>
    /// Mirror of NavigateBackState: back button interactable, front button not, direction view on.
    /// </summary>
    public class NavigateFrontState : AState
    {
        private IAssetSwitcher _switcher;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        /// <summary>
        /// Holds GameData itself and reads BackgroundVariant straight from it, whereas
        /// NavigateBackState reads the variant through a GameDataProvider.
        /// </summary>
        private GameData _gameData;

        private Enum[] _stateAssetsEnums = new Enum[]
        {
            CommandButtonVariants.EXPLORE_COMMAND,
            RequestButtonVariants.NAVIGATE_FRONT,
            RequestButtonVariants.NAVIGATE_BACK,
            PlayerRequestButtonVariants.REPAIR,
            PlayerGameplayButtonsVariants.INVENTORY,
            UIPanelVariants.DIRECTTION
        };

        public NavigateFrontState(IAssetSwitcher switcher, IResourcesStorageProvider resourcesStorageProvider)
        {
            _switcher = switcher;
            _resourcesStorageProvider = resourcesStorageProvider;
            _gameData = _resourcesStorageProvider.GetResourcesStorage.GameData;
        }

        public override void Enter()
        {
            _switcher.SwitchObjectsByConstants(_stateAssetsEnums, true);
            _switcher.SwitchButtonInteraction(RequestButtonVariants.NAVIGATE_BACK, true);
            _switcher.SwitchButtonInteraction(RequestButtonVariants.NAVIGATE_FRONT, false);
            _switcher.SwitchDirectionView(true);
        }

        public override void Update()
        {
            _resourcesStorageProvider.GetResourcesStorage.BackgroundMovers[_gameData.BackgroundVariant]?.Move();
        }

        public override void Exit()
        {
            _switcher.SwitchObjectsByConstants(_stateAssetsEnums, false);
        }
    }

    /// <summary>
    /// Stops running coroutines, starts a socket connection outside WebGL, hides the dock and
    /// enemy, and shows the server debugger panel with a waiting message.
    /// </summary>
    public class RestartState : AState
    {
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private readonly JSMessageReceiver _jSMessageReceiver;
        private readonly CoroutineManager _coroutineManager;
        private readonly StateMachine _owner;

        private ServerDebugService _serverDebugService;
        private IAssetSwitcher _switcher;

        /// <summary>
        /// Object groups hidden on every restart.
        /// </summary>
        private readonly Enum[] activeOnStart = new Enum[] 
        { 
            ObjectVariants.DOCK,
            ObjectVariants.ENEMY
        };

        public RestartState(IAssetSwitcher switcher, IResourcesStorageProvider resourcesStorageProvider,
            JSMessageReceiver jSMessageReceiver, CoroutineManager coroutineManager, StateMachine stateMachine)
        {
            _switcher = switcher;
            _resourcesStorageProvider = resourcesStorageProvider;
            _jSMessageReceiver = jSMessageReceiver;
            _coroutineManager = coroutineManager;
            _owner = stateMachine;
        }

        public override void Enter()
        {
            // Stops coroutines first; stopping them after the StartCoroutine below would also
            // cancel the new connection attempt.
            _coroutineManager.StopAllCoroutines();

            // On WebGL no client is created here; only the hiding and debugger steps below run.
            if (Application.platform != RuntimePlatform.WebGLPlayer)
            {
                UnityClient unityClient = new UnityClient(_jSMessageReceiver, _resourcesStorageProvider, _owner, _coroutineManager);
                LoginPanelView loginPanelView = new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.LOGIN, _resourcesStorageProvider)
                    .GetComponent<LoginPanelView>();
                loginPanelView.LoginErrorTextObject.gameObject.SetActive(true);
                loginPanelView.RegisterButton.gameObject.SetActive(true);
                // Login and password text are read once, when the state is entered, and passed to
                // the connection coroutine.
                _coroutineManager.StartCoroutine(unityClient.SocketConnect(loginPanelView.LoginInputField.InputText, loginPanelView.PasswordInputField.InputText));
            }

            _switcher.SwitchObjectsByConstants(activeOnStart, false);

            _serverDebugService = new ServerDebugService(_resourcesStorageProvider);

            _switcher.Switch(UIPanelVariants.SERVER_DEBUGGER, true);
            _serverDebugService.SetDebugText("Connecting to server, please wait.");
        }

        /// <summary>
        /// Exit hides only the debugger panel; the dock and enemy stay hidden until another state
        /// shows them.
        /// </summary>
        public override void Exit()
        {
            _switcher.Switch(UIPanelVariants.SERVER_DEBUGGER, false);
        }
    }

    /// <summary>
    /// Produces the Type-to-state map for StateMachine. Every state except InitializationState and
    /// BattlePrepareState receives this class's single AssetSwitcher.
    /// </summary>
    public class GameStateInitializer : IStateInitializer
    {
        private IResourcesStorageProvider _resourcesStorageProvider;
        private readonly CoinsStorage _coinsStorage;
        private IAssetSwitcher _assetSwitcher;
        private ISetUpSubscriber _setUpSubscriber;

        private readonly Dictionary<string, Transform> _roots;
        private readonly JSMessageReceiver _messageReceiver;
        private readonly CoroutineManager _coroutineManager;
        private StateMachine _owner;

        public GameStateInitializer(Dictionary<string, Transform> roots, JSMessageReceiver messageReceiver, 
            CoroutineManager coroutineManager, StateMachine owner,
            IResourcesStorageProvider resourcesStorageProvider, CoinsStorage coinsStorage)
        {
            _roots = roots;
            _messageReceiver = messageReceiver;
            _coroutineManager = coroutineManager;
            _owner = owner;
            _resourcesStorageProvider = resourcesStorageProvider;
            _coinsStorage = coinsStorage;
            _assetSwitcher = new AssetSwitcher(_resourcesStorageProvider);
            // Only InitializationState receives this subscriber, and it enables it at the end of
            // SetUpResponses.
            _setUpSubscriber = new SubscribeSetUpper(_resourcesStorageProvider, coroutineManager, messageReceiver);
        }

        /// <summary>
        /// Each call builds a fresh dictionary with new state objects, so state fields do not carry
        /// over between calls.
        /// </summary>
        public Dictionary<Type, AState> Initialize()
        {
            Dictionary<Type, AState> states = new Dictionary<Type, AState>
            {
                [typeof(InitializationState)] = new InitializationState(_owner, _setUpSubscriber, _resourcesStorageProvider, 
                _coroutineManager, _messageReceiver, _roots, _coinsStorage),
                [typeof(GameDockState)] = new GameDockState(_assetSwitcher, _resourcesStorageProvider, _coroutineManager, _owner, _roots),
                [typeof(NavigateFrontState)] = new NavigateFrontState(_assetSwitcher, _resourcesStorageProvider),
                [typeof(NavigateBackState)] = new NavigateBackState(_assetSwitcher, _resourcesStorageProvider),
                [typeof(BattlePrepareState)] = new BattlePrepareState(_resourcesStorageProvider),
                [typeof(GameBattleState)] = new GameBattleState(_assetSwitcher, _resourcesStorageProvider, _coroutineManager, _owner, _roots),
                [typeof(GameDeathState)] = new GameDeathState(_assetSwitcher, _resourcesStorageProvider),
                [typeof(LoginState)] = new LoginState(_assetSwitcher),
                [typeof(GameStartState)] = new GameStartState(_assetSwitcher, _resourcesStorageProvider, _coroutineManager, _messageReceiver, _owner),
                [typeof(RestartState)] = new RestartState(_assetSwitcher, _resourcesStorageProvider, _messageReceiver, _coroutineManager, _owner),
            };

            return states;
        }
    }
}
