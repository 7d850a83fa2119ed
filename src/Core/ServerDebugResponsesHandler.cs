/*
 * Shows a server error panel with a restart button when a session fails to start or the connection
 * drops. Until a batch begins with a STATE response, every batch whose first response is something
 * else stops the game cycle coroutine and reports a start error. Once a STATE-first batch has been
 * seen, only ERROR responses open the panel.
 */
using Data;
using Models;
using UnityEngine;

namespace Core
{
    public class ServerDebugResponsesHandler : IResponsesHandler
    {
        private IResourcesStorageProvider _resourcesStorageProvider;
        private CoroutineManager _coroutineManager;
        private readonly IChangeState _changeState;
        private ServerDebugService _serverDebugService;
        private AssetSwitcher _assetSwitcher;
        private bool _gameLoaded;

        public ServerDebugResponsesHandler(IResourcesStorageProvider resourcesStorageProvider,
            CoroutineManager coroutineManager, IChangeState changeState)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _coroutineManager = coroutineManager;
            _changeState = changeState;
            _serverDebugService = new ServerDebugService(_resourcesStorageProvider);
            _assetSwitcher = new AssetSwitcher(_resourcesStorageProvider);
        }

        public void SolveResponses(RequestModel requestModel)
        {
            if (requestModel != null)
            {
                if (!_gameLoaded)
                {
                    // Reads responses[0], so an empty or null responses array throws; the ?. only
                    // guards requestModel.
                    if (requestModel?.responses[0].type == "STATE")
                    {
                        _gameLoaded = true;
                    }
                    else
                    {
                        if (_coroutineManager.GameCycleCoroutione != null)
                            _coroutineManager.StopCoroutine(_coroutineManager.GameCycleCoroutione);

                        ShowDebug($"An error occurred when starting the game, please re-enter the game.");
                    }
                }

                // Runs even after a start failure, so an ERROR in that batch replaces the start
                // message; each ERROR calls ShowDebug again.
                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    if (requestModel.responses[i].type == "ERROR")
                    {
                        ShowDebug("Connection is lost, please re-enter the game.");
                    }
                }
            }
        }

        private void ShowDebug(string problem)
        {
            // Opens the debugger panel before setting its text and enabling the restart button.
            _assetSwitcher.Switch(UIPanelVariants.SERVER_DEBUGGER, true);
            _serverDebugService.SetDebugText(problem);
            _serverDebugService.SwitchRestartButton(true);
        }
    }
}
