/*
 * Sets the text of an agent kick dialog and binds its confirm button, clearing any earlier action
 * so only the latest one runs on press.
 */
using System;
using TMPro;
using UnityEngine;

namespace Core
{
    public class AgentKickView : MonoBehaviour
    {
        [SerializeField] private TMP_Text _kickText;
        [SerializeField] private AButtonView _confirmButton;

        public void SetKickText(string text)
        {
            _kickText.text = text;
        }

        public void SetConfirmButton(Action action)
        {
            _confirmButton.OnButtonPressed = null;
            _confirmButton.OnButtonPressed += action;
        }
    }
}
