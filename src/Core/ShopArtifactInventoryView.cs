/*
 * Holds a paged artifact shop view: balance and cost-modifier texts, the artifact detail view, a
 * page prefab, swipe buttons, page and amount texts, a confirmation panel and a shop-link holder.
 * Its only runtime state is the list of pages.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;
	using System.Collections.Generic;

	public class ShopArtifactInventoryView : MonoBehaviour
	{
		[SerializeField] private TMP_Text balanceText;
		[SerializeField] private TMP_Text costModifierText;
		[SerializeField] private ShopArtifactInfoView shopArtifactInfoView;

		[SerializeField] private GameObject profilePageViewPrefab;
		[SerializeField] private ButtonView swipeLeftButton;
		[SerializeField] private ButtonView swipeRightButton;
		[SerializeField] private TMP_Text pagesText;
		[SerializeField] private TMP_Text amountText;

		[SerializeField] private GameObject _confirmPanel;
		[SerializeField] private OpenDoubloonShopLink _bigBhopLinkPanel;

		public ButtonView SwipeLeftButton => swipeLeftButton;

		public ButtonView SwipeRightButton => swipeRightButton;

		public TMP_Text PagesText => pagesText;

		/// <summary>
		/// This list is not serialized, so it starts empty on each instance and is filled at
		/// runtime. InventoryPageViews returns this same list, so callers change it in place.
		/// </summary>
		private List<ShopArtifactsPage> _inventoryPageViews = new List<ShopArtifactsPage>();

		public List<ShopArtifactsPage> InventoryPageViews => _inventoryPageViews;
		public GameObject ProfilePageViewPrefab => profilePageViewPrefab;
		public TMP_Text AmountText => amountText;

		public TMP_Text BalanceText => balanceText;

		public TMP_Text CostModifierText => costModifierText;

		public ShopArtifactInfoView ShopArtifactInfoView => shopArtifactInfoView;

		public GameObject ConfirmPanel => _confirmPanel;

		public OpenDoubloonShopLink BigBhopLinkPanel => _bigBhopLinkPanel;
	}
}
