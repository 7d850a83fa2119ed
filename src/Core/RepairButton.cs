/*
 * A request button that asks for a repair. Sending runs the base SendRequest, which registers the
 * button and sets ButtonPressed, then logs a zone-specific analytics event, sends "REPAIR" and
 * prints a console line.
 */
using GameAnalyticsSDK;

namespace Core
{
    public class RepairButton : ARequestButton, IFullRepairerRequest
    {
        private IProvideGameData _gameData;
        private bool _comandSend = false;
     
        public RepairButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction,
            IRequestChanger currentCommandChanger, IProvideGameData gameData) : base(changeConsole, buttonPressAction,
            currentCommandChanger)
        {
            _gameData = gameData;
        }

        public override void SendRequest()
        {
            base.SendRequest();
            // Zones other than "batl" and "expl" get no analytics event but still send the
            // command.
            if (_gameData.GetGameZone == "batl")
            {

                GameAnalytics.NewDesignEvent("repairForPlayerBattle ");
            }
            else if (_gameData.GetGameZone == "expl")
            {

                GameAnalytics.NewDesignEvent("repairForPlayerExplorer");
            }
            JSCommandSender.SendCommand("REPAIR");
            ChangeConsole.ChangeConsoleText("To the tools. Patching up the holes.");
            _comandSend = true;     
        }
    }
}
