/*
 * Shows an info panel while the pointer is held down on this object and hides it again on release.
 * Subclasses can extend the press behaviour.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    public class ButtonInfoView : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public TMP_Text AditionalText
        {
            get { return aditionalText; }
        }

        public TMP_Text HeaderText
        {
            get { return headerText; }
        }

        [SerializeField] protected GameObject infoPanel;
        [SerializeField] protected TMP_Text aditionalText;
        [SerializeField] private TMP_Text headerText;

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            infoPanel.SetActive(true);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            infoPanel.SetActive(false);
        }

        /// <summary>
        /// Also hides the panel on disable, because a disable between press and release would skip
        /// OnPointerUp and leave the panel open.
        /// </summary>
        void OnDisable()
        {
            infoPanel?.SetActive(false);
        }
    }
}
