/*
 * Collects the sections of a player profile screen as serialized references, together with a close
 * button and a PanelButtons holder of toggles.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	public class PlayerProfileView : MonoBehaviour
	{
		//Panels
		[SerializeField] private GameObject profilePanel;
		[SerializeField] private PlayerStatsPanelView statsPanel;
		[SerializeField] private GameObject upgradePanel;
		[SerializeField] private GameObject captainPanel;
		[SerializeField] private CrewPanelView crewPanel;
		[SerializeField] private InventoryView inventoryPanel;
		[SerializeField] private NFTPanelView nFTPanelView;
		[SerializeField] private CaptainPanelView capitanPanelView;

		[SerializeField] private ButtonView closeButtonView;
		[SerializeField] private PanelButtons panelButtons;

		public ButtonView CloseButtonView => closeButtonView;
		public GameObject ProfilePanel => profilePanel;
		public PlayerStatsPanelView StatsPanel => statsPanel;
		public GameObject UpgradePanel => upgradePanel;
		public InventoryView InventoryPanel => inventoryPanel;
		public PanelButtons PanelButtons => panelButtons;
		public NFTPanelView NFTPanelView => nFTPanelView;
		public GameObject CaptainPanel => captainPanel;
		public CrewPanelView CrewPanel => crewPanel;

		/// <summary>
		/// Builds a new array on every read, in the order stats, NFT, captain, inventory, crew,
		/// upgrade. It leaves out profilePanel and capitanPanelView. Each listed reference must be
		/// assigned, because the getter reads gameObject from every one of them.
		/// </summary>
		public GameObject[] Panels => new GameObject[]
			{StatsPanel.gameObject, NFTPanelView.gameObject, CaptainPanel.gameObject, InventoryPanel.gameObject, CrewPanel.gameObject, UpgradePanel.gameObject};

		public CaptainPanelView CapitanPanelView => capitanPanelView;
	}
}
