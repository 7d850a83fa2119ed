/*
 * Holds the widgets of a detail view for one shop artifact: the image, header and description,
 * buttons that lower or raise the amount, the amount, cost and confirm texts, a buy button and a
 * confirm switch button. Other code reads these through the properties to fill the view.
 */
namespace Core
{
	using UnityEngine.UI;
	using TMPro;
	using UnityEngine;
	public class ShopArtifactInfoView : MonoBehaviour
	{
		[SerializeField] private Image arttifactImage;
		[SerializeField] private TMP_Text headerText;
		[SerializeField] private TMP_Text descriptionText;
		[SerializeField] private ButtonView decreaseButton;
		[SerializeField] private ButtonView increaseButton;
		[SerializeField] private TMP_Text butAmountText;
		[SerializeField] private TMP_Text costText;
		[SerializeField] private TMP_Text confirmText;

		[SerializeField] private TMPTextButtonView butButton;
		[SerializeField] private SwitchButton confirmButton;

		public Image ArttifactImage => arttifactImage;
		public TMP_Text HeaderText => headerText;
		public TMP_Text DescriptionText => descriptionText;
		public ButtonView DecreaseButton => decreaseButton;
		public ButtonView IncreaseButton => increaseButton;
		public TMP_Text BuyAmountText => butAmountText;
		public TMP_Text CostText => costText;
		public TMPTextButtonView BuyButton => butButton;
		public SwitchButton ConfirmButton => confirmButton;
		public TMP_Text ConfirmText => confirmText;
	}
}
