/*
 * Gets its request logic from the provider by the serialized variant and links that logic back to
 * this view before the base setup runs.
 */
namespace Core
{
	using UnityEngine;

	public class PlayerRequestButtonView : ARequestButtonView
	{
		[SerializeField] private PlayerRequestButtonVariants request;

		public override void SetButton(IProvideRequestButtonRealisation provideRequestButtonRealisation)
		{
			_aRequestButton = provideRequestButtonRealisation.GetPlayerRequesButtonVariant(request);
			_aRequestButton.AButtonView = this;
			base.SetButton(provideRequestButtonRealisation);
		}

		public override void RemoveRequest()
		{
			// Only the full-repair variant is marked as pressed before the base removal.
			if (request == PlayerRequestButtonVariants.FULL_REPAIR)
			{
				_aRequestButton.ButtonPressed = true;
			}

			base.RemoveRequest();
		}
	}
}
