/*
 * Exposes two tip objects and an equip switch button, all assigned in the Inspector; it has no
 * behaviour of its own.
 */
namespace Core
{
	using UnityEngine;

	public class NFTTipView : MonoBehaviour
	{
		[SerializeField] private GameObject regularTip;
		[SerializeField] private GameObject dockTip;
		[SerializeField] private SwitchButton equipNFTTip;

		public GameObject RegularTip => regularTip;
		public GameObject DockTip => dockTip;
		public SwitchButton EquipNFTButton => equipNFTTip;
	}
}
