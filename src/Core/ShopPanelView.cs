/*
 * Exposes the shop panel's close button and its artifact inventory view, both assigned in the
 * Inspector.
 */
using Core;
using UnityEngine;

namespace Core
{
	public class ShopPanelView : MonoBehaviour
	{
		[SerializeField] private ButtonView panelCloseButton;

		[SerializeField] private ShopArtifactInventoryView shopArtifactInventory;

		public ButtonView PanelCloseButton => panelCloseButton;
		public ShopArtifactInventoryView ShopArtifactInventory => shopArtifactInventory;
	}
}
