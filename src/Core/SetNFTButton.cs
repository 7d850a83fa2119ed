/*
 * Button that sends the ship NFT card arrangement: CardsPosition is appended to the command, and
 * its queue is rebuilt to hold only its own send step.
 */
using Data;

namespace Core
{
    public class SetNFTButton : ARequestButton
    {
        private string _cardsPosition;
        public string CardsPosition
        {
            get { return _cardsPosition; }
            set { _cardsPosition = value; }
        }
        public SetNFTButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction, IRequestChanger currentCommandChanger) : base(changeConsole, buttonPressAction, currentCommandChanger)
        {
            
        }
        
        public override void SendRequest()
        {
            // Skips the base send; registers through the request changer with false and sends with
            // true.
            _currentCommandChanger.ChooseRequestCommand(this,  false);
            JSCommandSender.SendCommand("NFT SET SHIP " + CardsPosition,true);
			ChangeConsole.ChangeConsoleText("Change NFTs.");
        }

        public override void SetUpQueue()
        {
            actionsQueue.Clear();
            actionsQueue.Enqueue(SendRequest);
        }
    }
}
