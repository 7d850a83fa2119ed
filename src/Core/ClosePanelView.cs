/*
 * A pointer click on this object and a direct Close call both raise the static
 * PanelsCloser.OnClosePanelClick with false. If no handler is subscribed, nothing happens.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    public class ClosePanelView : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            PanelsCloser.OnClosePanelClick?.Invoke(false);
        }

        public void Close()
        {
            PanelsCloser.OnClosePanelClick?.Invoke(false);
        }
    }
}
