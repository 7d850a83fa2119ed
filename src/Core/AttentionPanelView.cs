/*
 * Confirmation dialog view that sets the question text and binds a confirm action, replacing any
 * earlier one. It shows either the buy panel or the failure panel.
 */
using System;
using TMPro;
using UnityEngine;

namespace Core
{
    public class AttentionPanelView : MonoBehaviour
    {
        [SerializeField] private TMP_Text _questionText;
        [SerializeField] private TMP_Text _failText;
        [SerializeField] private AButtonView _confirmButton;
        [SerializeField] private GameObject _buyPanel;
        [SerializeField] private GameObject _buyFailPanel;

        public void SetQuestionText(string text)
        {
            _questionText.text = text;
        }

        public void SetConfirmButtonAction(Action action)
        {
            _confirmButton.OnButtonPressed = null;
            _confirmButton.OnButtonPressed += action;
        }

        public void ShowPanel(bool canBuy, string failText = null)
        {
            // Exactly one of the two panels is active after this call.
            _buyPanel.SetActive(canBuy);
            _buyFailPanel.SetActive(!canBuy);
            // The fail text is always overwritten, so a call with canBuy true and no text clears
            // any earlier failure message.
            _failText.text = failText;
        }
    }
}
