/*
 * Runs the game's WebSocket session as a coroutine: it connects to the URL from GameData, logs in,
 * then polls for messages every frame and passes them to the JS message receiver through
 * OnReceive. On a socket error, it switches the state machine back to login, shows the error on
 * the login panel and closes the connection. The socket and receiver are static, so SendCommand
 * writes to the socket of the last session started and needs SocketConnect to have run first.
 */
using Data;
using System;
using System.Collections;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;


namespace Core
{
    public class UnityClient
    {
        private static Socket _socket;
        private static JSMessageReceiver _jSMessageReceiver;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private readonly StateMachine _owner;
        private readonly ICoroutineRunner _coroutineRunner;

        private static WebSocket _ws;

        private Action<string> _onReceive;

        public Action<string> OnReceive { get => _onReceive; set => _onReceive = value; }

        public UnityClient(
            JSMessageReceiver jSMessageReceiver, 
            IResourcesStorageProvider resourcesStorageProvider,
            StateMachine stateMachine,
            ICoroutineRunner coroutineRunner)
        {
            _jSMessageReceiver = jSMessageReceiver;
            _resourcesStorageProvider = resourcesStorageProvider;
            _owner = stateMachine;
            _coroutineRunner = coroutineRunner;
        }

        public IEnumerator SocketConnect(string login, string password)
        {
            _ws = new WebSocket(new Uri(_resourcesStorageProvider.GetResourcesStorage.GameData.WSUrl));
            
            // Waits for the connect coroutine to finish before sending anything.
            yield return _coroutineRunner.StartCoroutine(_ws.Connect());
            
            // The first message is the login line: the word YARR, then the login and the password,
            // separated by spaces.
            _ws.SendString("YARR " + login + " " + password);

            // Subscribes on every run, so running SocketConnect twice on one instance forwards
            // each message twice.
            OnReceive += _jSMessageReceiver.ReceiveJsonMessage;
            
            Debug.Log("YARR " + login);

            while (true)
            {
                string message = _ws.RecvString();
                
                // The "OK" reply is answered by requesting the state and is not forwarded; null
                // and empty results are skipped.
                if (message == "OK")
                {
                    _ws.SendString("STATE");
                }
                else if (message != null && message != "")
                {
                    Debug.Log(message);
                    OnReceive?.Invoke(message);
                }

                // Checked after the message is handled, so a message read in the same frame is
                // still forwarded before the session ends.
                if (_ws.error != null)
                {
                    new StateChanger(_owner).ChangeStateByType("login");
                    LoginPanelView loginView = new AssetProvider().GetAssetPrefab<UIPanelVariants>(
                    UIPanelVariants.LOGIN, _resourcesStorageProvider).GetComponent<LoginPanelView>();
                    loginView.LoginErrorTextObject.gameObject.SetActive(true);
                    loginView.RegisterButton.gameObject.SetActive(true);
                    loginView.LoginErrorTextObject.text = _ws.error;
                    Debug.Log("Error: " + _ws.error);
                    break;
                }

                // Yields one frame between polls so the loop does not block the game.
                yield return 0;
            }

            _ws.Close();
        }

        public static void SendCommand(string command)
        {
            _ws.SendString(command);
        }

        /// <summary>
        /// Reads from _socket, which is never assigned here. A pending receive is awaited until it
        /// completes, and only the bytes received are decoded.
        /// </summary>
        public static async Task<string> ReceiveMessage()
        {
            // One call returns at most 16384 bytes; anything beyond that is left for a later read.
            int bufferSize = 16384;
            byte[] memory = new byte[bufferSize];

            using SocketAsyncEventArgs args = new SocketAsyncEventArgs();
            var received = new TaskCompletionSource<bool>();
            // Completed is raised only when the receive finishes asynchronously, which is why the
            // task is awaited only when ReceiveAsync returns true.
            args.Completed += (sender, e) => received.SetResult(true);
            args.SetBuffer(memory, 0, memory.Length);
            bool pending = _socket.ReceiveAsync(args);

            if (pending)
            {
                Debug.Log("Wait");
                await received.Task;
            }
            return Encoding.UTF8.GetString(memory, 0, args.BytesTransferred);
        }
    }
}
