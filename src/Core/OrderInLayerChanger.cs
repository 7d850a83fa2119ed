/*
 * Draws this UI element above its siblings whenever the pointer enters it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
	public class OrderInLayerChanger : MonoBehaviour, IPointerEnterHandler
	{
		public void OnPointerEnter(PointerEventData eventData)
		{
			transform.SetAsLastSibling();
		}
	}
}
