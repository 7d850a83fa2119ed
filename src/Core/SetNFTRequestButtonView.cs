/*
 * Wraps the provider's set-NFT button logic and passes it the cards position. CardsPosition must
 * be set before SetButton, because SetButton copies the value and later sets don't reach the
 * button.
 */
namespace Core
{
	public class SetNFTRequestButtonView : ARequestButtonView
	{

		private string _cardsPosition;
		   
		private SetNFTButton _setNFTButton;

		public string CardsPosition
		{
			set => _cardsPosition = value;
		}

		public SetNFTButton SetNFTButton => _setNFTButton;
		
		public override void SetButton(IProvideRequestButtonRealisation provideRequestButtonRealisation)
		{
			_setNFTButton = provideRequestButtonRealisation.GetSetNFTRequesButtonVariant;
			_setNFTButton.CardsPosition = _cardsPosition;
			_setNFTButton.AButtonView = this;
			_aRequestButton = _setNFTButton;
			base.SetButton(provideRequestButtonRealisation);
		}
	}
}
