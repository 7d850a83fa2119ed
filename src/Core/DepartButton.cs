/*
 * Leave-port button that acts only once the tutorial stats mark the leave-visit step as "1".
 */
using Data;

namespace Core
{
    public class DepartButton : ARequestButton
    {
        public DepartButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
        }

        public override void SendRequest()
        {
            var result = "";
            TutorialInfo.TutorialStats.TryGetValue(TutorialVariants.LEAVE_VISIT, out result);
            // Otherwise, including when the key is absent, nothing runs: no base send, no command
            // and no console text.
            if (result == "1")
            {
                base.SendRequest();
                // Same command string as the forward-navigation button.
                JSCommandSender.SendCommand("NAV F", false);
				ChangeConsole.ChangeConsoleText("We pack up and sail.");
            }
        }
    }
}
