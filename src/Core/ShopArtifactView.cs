/*
 * Shows one artifact offer in the shop, with header, cost and confirm texts, an image, a buy
 * button, and confirm and info switch buttons.
 */
namespace Core
{
	using UnityEngine.UI;
	using TMPro;
	using UnityEngine;
	public class ShopArtifactView : MonoBehaviour
	{
		[SerializeField] private TMP_Text headerText;
		[SerializeField] private TMP_Text costText;
		[SerializeField] private TMP_Text confirmText;		
		[SerializeField] private Image artifactImage;

		[SerializeField] private TMPTextButtonView buyButton;
		[SerializeField] private SwitchButton confirmButton;
		[SerializeField] private SwitchButton showinfoButton;

		/// <summary>
		/// Runtime-only artifact data for this offer; it is not serialized, so it stays null until
		/// code assigns ArtifactInfo.
		/// </summary>
		private StaticArtifactInfoModel _artifactInfo;

		public TMP_Text HeaderText => headerText;
		public TMP_Text CostText => costText;
		public Image ArtifactImage => artifactImage;
		public TMPTextButtonView BuyButton => buyButton;
		public SwitchButton ConfirmButton => confirmButton;
		public SwitchButton ShowinfoButton => showinfoButton;
		public StaticArtifactInfoModel ArtifactInfo
		{
			get => _artifactInfo;
			set => _artifactInfo = value;
		} 
		public TMP_Text ConfirmText => confirmText;
	}
}
