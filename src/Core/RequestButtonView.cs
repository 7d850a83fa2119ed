/*
 * Gets its request logic from the provider by the serialized variant, links that logic back to
 * this view, then runs the base setup.
 */
namespace Core
{
	using UnityEngine;
	public class RequestButtonView : ARequestButtonView
	{
		[SerializeField] private RequestButtonVariants request;

		public override void SetButton(IProvideRequestButtonRealisation provideRequestButtonRealisation)
		{
			_aRequestButton = provideRequestButtonRealisation.GetRequesButtonVariant(request);
			_aRequestButton.AButtonView = this;
			base.SetButton(provideRequestButtonRealisation);
		}
	}
}
