/*
 * Exposes an Inspector-assigned array of UI toggles, in their serialized order.
 */
namespace Core
{
	using UnityEngine;
	using UnityEngine.UI;

	public class PanelButtons : MonoBehaviour
	{
		[SerializeField] private Toggle[] toggles;

		public Toggle[] Toggles => toggles;
	}
}
