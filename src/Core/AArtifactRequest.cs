/*
 * Base for artifact buttons: holds an artifact's position and id, and on send registers itself
 * with the command changer as the chosen artifact command, then marks the button pressed.
 */
using UnityEngine;

namespace Core
{
    public abstract class AArtifactRequest : ARequestButton
    {
        private int _pos;
        private int _id;
        public int Pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        protected AArtifactRequest(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
        }

        public override void SendRequest()
        {
           // Overrides without calling the base send.
           _currentCommandChanger.ChooseArtifactCommand(this);
            ButtonPressed = true;
        }
    }
}
