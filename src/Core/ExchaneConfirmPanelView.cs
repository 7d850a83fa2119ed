/*
 * A confirm panel with editable exchange text and a read-only button that shows or hides itself on
 * PanelsCloser.OnClosePanelClick.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class ExchaneConfirmPanelView : MonoBehaviour
    {
        [SerializeField] private TMP_Text exchangeText;
        [SerializeField] private SwitchButton exchangeButton;

        public SwitchButton ExchangeButton => exchangeButton;
        public TMP_Text ExchangeText { get => exchangeText; set => exchangeText = value; }

        /// <summary>
        /// Subscribed only while enabled: SetShown(false) deactivates the object, OnDisable then
        /// unsubscribes, so a later true signal does not reopen it.
        /// </summary>
        private void OnEnable()
        {
            PanelsCloser.OnClosePanelClick += SetShown;
        }

        private void OnDisable()
        {
            PanelsCloser.OnClosePanelClick -= SetShown;
        }

        private void SetShown(bool show)
        {
            gameObject.SetActive(show);
        }
    }
}
