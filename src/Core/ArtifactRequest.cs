/*
 * Artifact button that, after the artifact registration in its base, sends a use-artifact command
 * carrying Pos and updates the console.
 */
namespace Core
{
    internal class ArtifactRequest : AArtifactRequest
    {
        public ArtifactRequest(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
        }
        public override void SendRequest()
        {
            base.SendRequest();
            // A Pos of 2, for example, gives "USE_AF 2".
            JSCommandSender.SendCommand("USE_AF " + Pos, false);
            ChangeConsole.ChangeConsoleText("Use artifact.");
        }
    }
}
