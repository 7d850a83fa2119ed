/*
 * Navigation button that, after the base send, logs a GameAnalytics design event and sends the
 * forward-navigation command, the same string the depart button sends, then updates the console.
 */
using UnityEngine;

namespace Core
{
    public class NavigateFrontButton : ARequestButton
    {
        public NavigateFrontButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
        }

        public override void SendRequest()
        {
            base.SendRequest();
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("changeToRightForPlayer");
            JSCommandSender.SendCommand("NAV F", false);
			ChangeConsole.ChangeConsoleText("U-turn. Turn the steering wheel 180 degrees.");
        }
    }
}
