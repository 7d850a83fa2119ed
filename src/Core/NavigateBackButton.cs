/*
 * Navigation button that, after the base send, logs a GameAnalytics design event and sends the
 * backward-navigation command, then updates the console text.
 */
using UnityEngine;

namespace Core
{
    public class NavigateBackButton : ARequestButton
    {
        public NavigateBackButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
        }

        public override void SendRequest()
        {
            base.SendRequest();
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("changeToLeftForPlayer");
            // Differs from the forward button only in the B suffix, the event name and the text.
            JSCommandSender.SendCommand("NAV B", false);
			ChangeConsole.ChangeConsoleText("Finished with wheel, no more steering!");
        }
    }
}
