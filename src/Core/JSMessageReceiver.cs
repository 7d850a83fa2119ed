/*
 * Component that registers itself in Awake as JSCommandSender.MessageReceiver. It turns each
 * incoming JSON string into a RequestModel and raises OnJsonReceive with it, then the static
 * OnMessageReceive. Outside WebGL, pressing Return replays the inspector's _jsonText through the
 * same path.
 */
using System;
using Models;
using Newtonsoft.Json;
using UnityEngine;
namespace Core {
    using Models;
    public class JSMessageReceiver : MonoBehaviour {
        [SerializeField] string _jsonText;
        public Action<RequestModel> OnJsonReceive;
        public static Action OnMessageReceive;
        void Awake() {
            JSCommandSender.MessageReceiver = this;
        }
        void Update() {
            if (Application.platform != RuntimePlatform.WebGLPlayer) {
                if (Input.GetKeyDown(KeyCode.Return)) ReceiveJsonMessage(_jsonText);
            }
        }
        ///<summary>
        /// Springboard between a ConsoleListener and a ResponseHandler.
        /// </summary>
        public void ReceiveJsonMessage(string json) {
            RequestModel requestModel = null;
            // On invalid JSON the exception is only logged. The events still fire, with a null
            // model, and SolveResponses ignores null.
            try { requestModel = JsonConvert.DeserializeObject<RequestModel>(json); } catch(Exception e) { UnityEngine.Debug.Log(e); };
            OnJsonReceive?.Invoke(requestModel);
            OnMessageReceive?.Invoke();
        }
    }
}
