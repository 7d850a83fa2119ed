/*
 * Wires the message receiver's OnJsonReceive to the UI timer and the responses handler. Multicast
 * delegates run in subscription order, so StartTimer runs before SolveResponses for each message.
 * Calling SubscribeAllActions twice adds each handler twice, so every message is handled twice.
 * Each UnSubscribeAllActions call removes only one copy of each handler.
 */
using Models;
namespace Core {
    public class SubscriberToJSMessage : ISubscriberToJS {
        private IChangePlayerHUD _changePlayerHud;
        private IResponsesHandler _responsesHandler;
        private IStartUITimer _startTimer;
        private IChangePlayerStats _changePlayerStats;
        private JSMessageReceiver _jSMessageReceiver;
        public SubscriberToJSMessage(IChangePlayerHUD changePlayerHud, IResponsesHandler responsesHandler, IStartUITimer startTimer,
            IChangePlayerStats changePlayerStats, JSMessageReceiver jSMessageReceiver) {
            _changePlayerHud = changePlayerHud;
            _responsesHandler = responsesHandler;
            _startTimer = startTimer;
            _changePlayerStats = changePlayerStats;
            _jSMessageReceiver = jSMessageReceiver;
        }
        public void SubscribeAllActions() {
            _jSMessageReceiver.OnJsonReceive += _startTimer.StartTimer;
            _jSMessageReceiver.OnJsonReceive += _responsesHandler.SolveResponses;
        }
        public void UnSubscribeAllActions() {
            _jSMessageReceiver.OnJsonReceive -= _startTimer.StartTimer;
            _jSMessageReceiver.OnJsonReceive -= _responsesHandler.SolveResponses;
        }
    }
}
