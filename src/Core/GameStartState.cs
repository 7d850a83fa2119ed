/*
 * Start state that connects to the server and shows its progress on the server debug panel. On
 * non-WebGL platforms Enter starts a socket connection coroutine, using the text of the login
 * panel's fields. On every platform it starts a watchdog coroutine that, after 30 seconds, reports
 * failure and shows the restart button. Exit stops the watchdog and turns on the main HUD set. It
 * hides the debug panel after one timer unit unless the restart button is showing. Exit needs the
 * watchdog handle set by Enter, so the two must run in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace Core
{
    public class GameStartState : AState
    {
        private IAssetSwitcher _switcher;

        /// <summary>
        /// Seconds, passed to WaitForSeconds, so Time.timeScale affects the wait.
        /// </summary>
        const int OVERTIME = 30;

        readonly IResourcesStorageProvider _resourcesStorageProvider;
        readonly CoroutineManager _coroutineRunner;
        readonly JSMessageReceiver _jSMessageReceiver;
        readonly StateMachine _owner;

        ServerDebugService _serverDebugService;

        IStartTimer _startTimer;

        /// <summary>
        /// Turned on in Exit and never turned off by this state, so they stay up for the states
        /// that follow.
        /// </summary>
        readonly Enum[] activeOnStart =
        {
            UIPanelVariants.HUD,
            UIPanelVariants.CONSOLE_LOG,
            UIPanelVariants.TIMER,
            UIPanelVariants.FULL_SCREEN,

            ObjectVariants.PLAYER_SHIP,

            UIButtonVariants.LEADERBOARD,
            UIButtonVariants.STATS,

            UIPanelVariants.NEXT_TURN,
            UIPanelVariants.NFT_TIP,

            UIButtonVariants.SETTINGS,
            UIButtonVariants.DIARY,
            UIButtonVariants.TUTORIAL,
            UIButtonVariants.REPORT,
        };

        public GameStartState(IAssetSwitcher switcher, IResourcesStorageProvider resourcesStorageProvider, CoroutineManager coroutineRunner, JSMessageReceiver jSMessageReceiver, StateMachine owner)
        {
            _switcher = switcher;

            _resourcesStorageProvider = resourcesStorageProvider;
            _coroutineRunner = coroutineRunner;
            _jSMessageReceiver = jSMessageReceiver;
            _owner = owner;

            _startTimer = new Timer(coroutineRunner);
        }

        public override void Enter()
        {
            // The client and connection coroutine are created only off WebGL.
            if (Application.platform != RuntimePlatform.WebGLPlayer)
            {
                var client = new UnityClient(_jSMessageReceiver, _resourcesStorageProvider, _owner, _coroutineRunner);
                var panel = new AssetProvider().GetAssetPrefab(UIPanelVariants.LOGIN, _resourcesStorageProvider).GetComponent<LoginPanelView>();

                // The handle is stored on the shared CoroutineManager; this state never stops it.
                _coroutineRunner.GameCycleCoroutione = _coroutineRunner.StartCoroutine(client.SocketConnect(panel.LoginInputField.InputText, panel.PasswordInputField.InputText));
            }

            _serverDebugService = new ServerDebugService(_resourcesStorageProvider);
            _switcher.Switch(UIPanelVariants.SERVER_DEBUGGER, true);

            // If Exit runs within 30 seconds it stops this coroutine, so the failure text never
            // appears.
            _coroutineRunner.GameEnterPoblemCoroutione = _coroutineRunner.StartCoroutine(TryGetConnectingProblem());
            _serverDebugService.SetDebugText("Connecting to server, please wait.");
        }

        public override void Exit()
        {
            // The debug panel stays up 1 unit longer, then hides, unless an error shown on it
            // since has brought up its restart button.
            ButtonView restartButton = new AssetProvider().GetAssetPrefab(UIPanelVariants.SERVER_DEBUGGER, _resourcesStorageProvider).GetComponent<ServerDebuggerView>().RestartButton;
            _startTimer.StartTimerWithAction(1, () => 
            { 
                if (!restartButton.gameObject.activeSelf)
                    _switcher.Switch(UIPanelVariants.SERVER_DEBUGGER, false); 
            });

            // FULL_SCREEN is in this set, so on non-WebGL it is turned on here and then off again
            // below; it ends up visible only on WebGL.
            _switcher.SwitchObjectsByConstants(activeOnStart, true);

            _coroutineRunner.StopCoroutine(_coroutineRunner.GameEnterPoblemCoroutione);

            if (Application.platform != RuntimePlatform.WebGLPlayer)
            {
                _switcher.Switch(UIPanelVariants.FULL_SCREEN, false);
            }
        }

        /// <summary>
        /// Watchdog: if it is not stopped within OVERTIME seconds, it replaces the connecting text
        /// with a failure message and shows the restart button.
        /// </summary>
        IEnumerator TryGetConnectingProblem()
        {
            yield return new WaitForSeconds(OVERTIME);

            _serverDebugService.SetDebugText("Connection failed, please re-enter the game.");
            _serverDebugService.SwitchRestartButton(true);
        }
    }
}
