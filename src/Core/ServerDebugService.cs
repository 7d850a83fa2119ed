/*
 * Writes server messages to the server debugger panel and switches between its restart button and
 * its connecting animation. The panel's view is looked up once in the constructor, so the panel
 * asset must already be in the resources storage when the service is built.
 */
using Data;

namespace Core
{
    public class ServerDebugService : IServerDebugTextChanger
    {
        private IResourcesStorageProvider _resourcesStorageProvider;
        private ServerDebuggerView serverDebuggerView;

        public ServerDebugService(IResourcesStorageProvider resourcesStorageProvider)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            serverDebuggerView = _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(UIPanelVariants)].Assets[UIPanelVariants.SERVER_DEBUGGER].GetComponent<ServerDebuggerView>();
        }

        public void SetDebugText(string debugText)
        {
            serverDebuggerView.ServerMessageText.text = debugText;
        }

        private void SwitchAnimation(bool start)
        {
            serverDebuggerView.WaitAnimator.SetBool("Connecting", start);
            serverDebuggerView.WaitAnimator.gameObject.SetActive(start);
        }

        /// <summary>
        /// The restart button and the wait animation are always opposite: showing one hides the
        /// other.
        /// </summary>
        public void SwitchRestartButton(bool show)
        {
            serverDebuggerView.RestartButton.gameObject.SetActive(show);
            SwitchAnimation(!show);
        }
    }
}
