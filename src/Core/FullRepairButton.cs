/*
 * Repair button that runs the base send, then sends a full-repair command and reports it in the
 * console; it also implements the full-repairer request interface.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    public class FullRepairButton : ARequestButton, IFullRepairerRequest
    {
        private bool _comandSend;
        public FullRepairButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
           
        }

        public override void SendRequest()
        {
            base.SendRequest();
            JSCommandSender.SendCommand("REPAIR FULL", false);
			ChangeConsole.ChangeConsoleText("To the tools. Patching up the holes.");
        }
    }
}
