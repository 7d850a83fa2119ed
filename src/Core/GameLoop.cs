/*
 * Starts the game. LoadData fills the resources storage with asset data and instantiates the game
 * assets, then runs four sprite loads and one artefact web load together and waits for all of
 * them. After that, ChangeState requests InitializationState and then GameStartState in a WebGL
 * build, or LoginState elsewhere.
 */
using Data;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Core
{
    public class GameLoop
    {
        private const int MAINSCENE_BUILDINDEX = 1;
        public StateMachine GameStateMachine;

        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private ICreateAllAssets _createAllAssets;
        private CoroutineManager _coroutineManager;

        /// <summary>
        /// Passed through to LoadArtefactData, so it must be set before StartGame.
        /// </summary>
        public string json;

        public GameLoop(StateMachine gameStateMachine, Dictionary<string, Transform> roots,
            IResourcesStorageProvider resourcesStorageProvider, CoroutineManager coroutineManager)
        {
            GameStateMachine = gameStateMachine;
            _resourcesStorageProvider = resourcesStorageProvider;
            _coroutineManager = coroutineManager;
            _createAllAssets = new AllGameAssetsCreator(_resourcesStorageProvider, roots);
        }

        /// <summary>
        /// Waits a frame at a time until LoadData finishes; if it failed, its exception is rethrown
        /// here and the state machine does not move on.
        /// </summary>
        public async void StartGame()
        {
            Task loadData = LoadData();
            while (loadData.IsCompleted == false)
            {
                await Task.Yield();
            }
            await loadData;

            ChangeState();
        }

        private async Task LoadData()
        {
            // The steps before the first await run synchronously; an exception there is stored in
            // the returned Task and surfaces at the await in StartGame.
            string url = _resourcesStorageProvider.GetResourcesStorage.GameData.GameUrl;

            ILoadData assetsLoader = new AssetsLoader(_resourcesStorageProvider);
            assetsLoader.LoadAllAssetDataToResources(_resourcesStorageProvider);

            _createAllAssets.CreateAllGameAssets();


            // None of these is awaited on its own, so the five loads run concurrently.
            // Task.WhenAll completes when every one has finished and faults if any of them
            // faulted.
            Task spriteLoad = new SpritesLoader().LoadOneSpritesData(typeof(EnemySpriteStaticData),
                _resourcesStorageProvider.GetResourcesStorage.SpritesResource);

            Task nftLoad = new SpritesLoader().LoadNFTSprites(
                _resourcesStorageProvider.GetResourcesStorage.SpritesResource);
            Task cardsLoad = new SpritesLoader().LoadOneSpritesData(typeof(CardSpriteStaticData),
                _resourcesStorageProvider.GetResourcesStorage.SpritesResource);
            Task commandsLoad = new SpritesLoader().LoadOneSpritesData(typeof(CommandSpriteStaticData),
                _resourcesStorageProvider.GetResourcesStorage.SpritesResource);
            // url serves as the base of the all-artefacts address and is also passed on by itself.
            Task artefactsLoadTask = new WebDataLoader(_coroutineManager).LoadArtefactData(
                _resourcesStorageProvider.GetResourcesStorage.ArtefactsInfoStorage,
                url + WebRequestLinksConstants.ALL_ARTEFACTS, url, json);
            await Task.WhenAll(spriteLoad, nftLoad, cardsLoad, commandsLoad, artefactsLoadTask);
        }

        private void ChangeState()
        {
            // InitializationState is requested first, and the platform-specific state right after
            // it in the same call.
            GameStateMachine.ChangeState(typeof(InitializationState));
  

            if (Application.platform == RuntimePlatform.WebGLPlayer)
            {
                GameStateMachine.ChangeState(typeof(GameStartState));
            }
            else
            {
                GameStateMachine.ChangeState(typeof(LoginState));
            }
        }
    }
}
