/*
 * Static bridge to the page: each command is logged and passed to UnityClient.SendCommand. It also
 * holds shared callbacks and the receiver that JSMessageReceiver registers in Awake.
 */
using System;
using Models;
namespace Core {
    public static class JSCommandSender {
        public static Action<NFTCardModel[]> onNFTImagedDownloaded;
        public static Action<NFTCardModel[]> onNftCaptainImageDownloaded;
        public static JSMessageReceiver MessageReceiver { get; set; }
        public static void SendCommand(string msg, bool immediately = false) {
            UnityEngine.Debug.Log(msg);
            UnityClient.SendCommand(msg);
        }
    }
}
