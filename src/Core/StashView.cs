/*
 * Holds the widgets of a stash screen that shows the player's inventory beside a stash inventory.
 * These are a close button, an NFT equip switch and image, an NFT panel, a buy-slot button with
 * its cost text, the balance, title and confirm texts, a shop-link holder and a confirmation
 * panel. It only exposes these Inspector references for other code to drive.
 */
using UnityEngine.UI;

namespace Core
{
	using TMPro;
	using UnityEngine;
	
	public class StashView : MonoBehaviour
	{
		[SerializeField] private InventoryView playerInventory;
		[SerializeField] private InventoryView stashInventory;
		[SerializeField] private ButtonView panelCloseButton;
		[SerializeField] private SwitchButton nftEquipButton;
		[SerializeField] private TMPTextButtonView buySlotButton;
		[SerializeField] private TMP_Text slotCostText;
		[SerializeField] private TMP_Text balanceText;
		[SerializeField] private TMP_Text titleText;
		[SerializeField] private TMP_Text confirmText;

		[SerializeField] private Image nftImage;

		[SerializeField] private NFTPanelView nFTStashPanel;

		[SerializeField] private OpenDoubloonShopLink _shopLink;
		[SerializeField] private GameObject _confirmPanel;

		public InventoryView PlayerInventory => playerInventory;
		public InventoryView StashInventory => stashInventory;
		public ButtonView PanelCloseButton => panelCloseButton;
		public TMPTextButtonView BuySlotButton => buySlotButton;
		public TMP_Text SlotCostText => slotCostText;
		public Image NftImage => nftImage;
		public NFTPanelView NFTStashPanel => nFTStashPanel;
		public SwitchButton NftEquipButton => nftEquipButton;
		public TMP_Text TitleText => titleText;
		public TMP_Text BalanceText => balanceText;
		public TMP_Text ConfirmText => confirmText;
		public OpenDoubloonShopLink ShopLink => _shopLink;
		public GameObject ConfirmPanel => _confirmPanel;
	}
}
