/*
 * Battle button for a volley: after the base send it logs a design event to GameAnalytics, sends
 * the volley-shot command and announces it in the console.
 */
using UnityEngine;

namespace Core
{
    public class IncreasePowerButton : ARequestButton
    {
        public IncreasePowerButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
        }

        public override void SendRequest()
        {
            base.SendRequest();
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("volleyShotPerFight");
            JSCommandSender.SendCommand("VOLLEY_SHOT", false);
			ChangeConsole.ChangeConsoleText("Loading the guns! We will shoot from all barrels.");
        }
    }
}
