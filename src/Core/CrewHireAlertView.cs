/*
 * Runs the crew hire alert: an open button shows a buy panel, and that panel's buy button runs a
 * caller-given action. The buy panel is hidden each time the alert is enabled. Start wires the
 * open button once, and SetBuyButtonAction replaces any earlier buy handler. The success panel and
 * the open button are shown or hidden by the switch methods.
 */
using System;
using TMPro;
using UnityEngine;

namespace Core
{
    public class CrewHireAlertView : MonoBehaviour
    {
        [SerializeField] private TMPTextButtonView _buyButton;
        [SerializeField] private ButtonView _openBuyButton;
        [SerializeField] private GameObject _successPanel;
        [SerializeField] private GameObject _buyPanel;
        [SerializeField] private TMP_Text _alertText;

        public TMP_Text AlertText => _alertText;

        private void Start()
        {
            SetupOpenButton();
        }

        private void OnEnable()
        {
            // Each enable starts with the buy panel closed, even if it was left open.
            _buyPanel.SetActive(false);
        }

        public void SetBuyButtonAction(Action buyAction)
        {
            // Clearing first means only the latest buyAction runs; passing null leaves the button
            // with no handler.
            _buyButton.OnButtonPressed = null;
            _buyButton.OnButtonPressed += buyAction;
        }

        public void SetBuyButtonText(string text)
        {
            _buyButton.Text.text = text;
        }

        public void SwitchBuyButton(bool active)
        {
            // Hides or shows the whole open-button object, so the buy panel cannot be reached
            // while it is off.
            _openBuyButton.gameObject.SetActive(active);
        }

        private void SetupOpenButton()
        {
            _openBuyButton.OnButtonPressed = null;
            // Start wires this once; any handler added before Start is cleared here.
            _openBuyButton.OnButtonPressed += () => { _buyPanel.SetActive(true); };
        }

        public void SwitchSuccessPanel(bool active)
        {
            _successPanel.gameObject.SetActive(active);
        }
    }
}
