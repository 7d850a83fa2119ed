/*
 * Battle button that runs the base send, then sends the flee command and shows an escape message
 * in the console.
 */
namespace Core
{
    public class FleeButton : ARequestButton
    {
        public FleeButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
        }

        public override void SendRequest()
        {
            base.SendRequest();
            JSCommandSender.SendCommand("FLEE", false);
			ChangeConsole.ChangeConsoleText("Let's try to escape from the battle.");
        }
    }
}
