/*
 * Acts as the scene entry point. Awake builds the named roots, the game state machine with its
 * state initializer, and the game loop, and all of them share one resources storage provider
 * created with the object. Outside WebGL it fills in the server URLs and starts the game at once.
 * In WebGL the page must call SetSocketAddr with the addresses, which then starts the game and the
 * console. Update hands each frame to the current state once one exists.
 */
using Data;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Core
{
    public class Bootstrap : MonoBehaviour, ICoroutineRunner, ICoroutineStopper
    {
        [SerializeField]
        private Transform uiRoot;
        [SerializeField]
        private Transform openWindowUiRoot;
        [SerializeField]
        private Transform backgroundUiRoot;
        [SerializeField]
        private GameObject undestroyable;
        [SerializeField]
        private Transform gameOjectsRoot;
        [SerializeField]
        private ClickableEntityButtonsView enemyButtonsRoot;
        [SerializeField]
        private ClickableEntityButtonsView playerButtonsRoot;
        [SerializeField]
        private Transform dockButtonsRoot;
        [SerializeField]
        private JSMessageReceiver jsonReceiver;
        [SerializeField]
        private CoroutineManager coroutineManager;
        [SerializeField]
        private string json;
        [SerializeField]
        private bool testGame;
        [SerializeField]
        private TMP_Text versionText;
        [SerializeField]
        private string version;
        [SerializeField]
        private SoundPlayer soundPlayer;
        [SerializeField]
        private CoinsStorage coinsStorage;

        private Dictionary<string, Transform> _roots;
        private IChangeConsole changeConsole;
        private GameLoop _game;
        private StateMachine _gameStateMachine;

        /// <summary>
        /// Built as a field initializer, so it already exists when Awake hands it to both the state
        /// initializer and the game loop.
        /// </summary>
        private IResourcesStorageProvider _resourcesStorageProvider = new ResourcesStorageProvider(new ResourcesStorage());

        private void Awake()
        {
            SetRoots();
            _gameStateMachine = new StateMachine();
            // The initializer gets the same state machine it is registered on, plus the roots and
            // provider that GameLoop also receives.
            _gameStateMachine.SetStateInitializer(new GameStateInitializer(_roots, jsonReceiver, coroutineManager, _gameStateMachine, _resourcesStorageProvider, coinsStorage));
            _game = new GameLoop(_gameStateMachine, _roots, _resourcesStorageProvider, coroutineManager);
            _game.json = json;
            SetUndestroyableObjects();
            // Keeps the device screen from dimming while the game runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            if(Application.platform != RuntimePlatform.WebGLPlayer)
            {
                SetupLinks();
                _game.StartGame();
                SetupConsole();
            }
            SetVersionText();
            // Runs after SetVersionText, so the stored version already carries its suffix: a
            // serialized X becomes XTest when testGame is set, and XP otherwise.
            _resourcesStorageProvider.GetResourcesStorage.GameData.Version = version;
        }

        private void SetVersionText()
        {
            version += testGame ? "Test" : "P";
            versionText.text = version;
        }

        private void SetupLinks()
        {
            // GAME_URL and WS_URL, when set, override the built-in pair that testGame chooses.
            _resourcesStorageProvider.GetResourcesStorage.GameData.GameUrl = System.Environment.GetEnvironmentVariable("GAME_URL") ?? (testGame ? WebRequestLinksConstants.TEST_REGISTRATION : WebRequestLinksConstants.PROD_REGISTRATION);
            _resourcesStorageProvider.GetResourcesStorage.GameData.WSUrl = System.Environment.GetEnvironmentVariable("WS_URL") ?? (testGame ? WebRequestLinksConstants.TEST_WSGAME : WebRequestLinksConstants.PROD_WSGAME);
        }

        private void Update()
        {
            // Frames pass without work until the state machine has a current state.
            if (_gameStateMachine.GetState() != null)
            {
                _gameStateMachine.UseStateUpdate();
            }
        }

        private void SetRoots()
        {
            // Other code finds roots by these keys. Each buttons view supplies both its buttons
            // transform and its sorting-buttons transform.
            _roots = new Dictionary<string, Transform>()
            {
                { "ui", uiRoot },
                { "openWindow", openWindowUiRoot },
                { "background", backgroundUiRoot },
                { "gameOjects", gameOjectsRoot },
                { "enemyButtons", enemyButtonsRoot.ButtonsView },
                { "enemySortingButtons", enemyButtonsRoot.SortButtonsView },
                { "dockButtons", dockButtonsRoot },
                { "playerButtons", playerButtonsRoot.ButtonsView },
                { "playerSortingButtons", playerButtonsRoot.SortButtonsView }
            };
        }

        public void ChangeMobileGameFontSize(float fontSize)
        {
            // changeConsole is assigned only in SetupConsole, which runs after the game starts, so
            // calling this earlier hits a null reference.
            changeConsole.ChangeTextsFontSize(fontSize);
        }

        /// <summary>
        /// Expects the socket URL and then the game URL, separated by a single space. A message
        /// with no space throws on split[1].
        /// </summary>
        public void SetSocketAddr(string msg)
        {
            string[] split = msg.Split(' ');
            _resourcesStorageProvider.GetResourcesStorage.GameData.WSUrl = split[0];
            _resourcesStorageProvider.GetResourcesStorage.GameData.GameUrl = split[1];
            _game.StartGame();
            SetupConsole();
        }

        private void SetupConsole()
        {
            changeConsole = new ConsoleLogChanger(new AssetProvider().GetAssetPrefab<UIPanelVariants>(UIPanelVariants.CONSOLE_LOG, _resourcesStorageProvider).GetComponent<IProvideConsoleResources>());
        }

        private void SetUndestroyableObjects()
        {
        }
    }
}
