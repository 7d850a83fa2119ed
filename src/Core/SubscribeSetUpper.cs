/*
 * Assembles the objects that react to messages from the JS side. The sprite, console, enemy HUD,
 * player HUD, timer and player stats changers are built from prefabs found in the resource
 * storage. They are passed, with the shared coroutine manager and the message receiver, into one
 * SubscriberToJSMessage. Each SetUpSubscriberToJs call builds a new set of these objects.
 */
using Data;

namespace Core
{
    public class SubscribeSetUpper : ISetUpSubscriber
    {
        private IResourcesStorageProvider _resourcesStorageProvider;
        private GameData _gameData;
        private CoroutineManager _coroutineManager;
        private JSMessageReceiver _messageReceiver;

        public SubscribeSetUpper(IResourcesStorageProvider resourcesStorageProvider, CoroutineManager coroutineManager, JSMessageReceiver messageReceiver)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            // GameData is read once here and reused for the player HUD and stats changers.
            _gameData = resourcesStorageProvider.GetResourcesStorage.GameData;
            _coroutineManager = coroutineManager;
            _messageReceiver = messageReceiver;
        }

        public ISubscriberToJS SetUpSubscriberToJs()
        {
            // Each prefab is fetched under its UIPanelVariants key, and its view component is
            // taken with GetComponent.
            AssetProvider assetProvider = new AssetProvider();

            IChangeSprite spriteChanger = new SpriteChanger(
                new SpriteProvider(_resourcesStorageProvider.GetResourcesStorage.SpritesResource), _resourcesStorageProvider);
            IChangeConsole consoleChanger = new ConsoleLogChanger(assetProvider.GetAssetPrefab<UIPanelVariants>(
                UIPanelVariants.CONSOLE_LOG, _resourcesStorageProvider).GetComponent<IProvideConsoleResources>());
            IChangeEnemyHUD enemyHUDChanger = new EnemyHUDTextChanger(assetProvider.GetAssetPrefab<UIPanelVariants>(
                UIPanelVariants.Enemy_HUD, _resourcesStorageProvider).GetComponent<EnemyHUDResources>());
            // The responses handler gets the console, enemy HUD and sprite changers created above,
            // plus the coroutine manager and the storage provider.
            IResponsesHandler responsesHandler = new ViewResponsesHandler(consoleChanger, enemyHUDChanger, spriteChanger, _coroutineManager, _resourcesStorageProvider);
            IChangePlayerHUD playerHUDChanger = new PlayerHudTextChanger(assetProvider.GetAssetPrefab<UIPanelVariants>(
                UIPanelVariants.HUD, _resourcesStorageProvider).GetComponent<IPovideHUDResources>(), new GameDataProvider(_gameData));
            // The timer starter shares the same coroutine manager, so its coroutines run on that
            // component.
            IStartUITimer uiTimerStarter = new UITimerStarter(assetProvider.GetAssetPrefab<UIPanelVariants>(
                UIPanelVariants.TIMER, _resourcesStorageProvider).GetComponent<IProvideTimerData>(), _coroutineManager);
            IChangePlayerStats playerStatsChanger = new PlayerStatsChanger(_gameData);

            return new SubscriberToJSMessage(playerHUDChanger, responsesHandler, uiTimerStarter, playerStatsChanger, _messageReceiver);
        }
    }
}
