/*
 * Wraps the TMP_InputField on the same object. It exposes the text both raw and as Base64 of its
 * UTF-8 bytes, forwards value changes to an assignable callback, and swaps the background sprite
 * between selected and unselected states. InputField is resolved in Start, so these members need
 * Start to have run.
 */
using System;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Core
{
    [RequireComponent(typeof(TMP_InputField))]
    public class TMPInputFieldView : MonoBehaviour
    {
        [SerializeField]
        private Sprite selectedInputField;
        [SerializeField]
        private Sprite unSelectedInputField;

        public string InputText => InputField.text;
        /// <summary>
        /// UTF-8 bytes, then Base64, so "hi" becomes "aGk=".
        /// </summary>
        public string Base64InputText => Convert.ToBase64String(Encoding.UTF8.GetBytes(InputField.text));

        private TMP_InputField _inputField;
        private Action _onInputFieldClear;
        private UnityAction<string> _onInputFieldChange;

        public Action OnInputFieldClear { get => _onInputFieldClear; set => _onInputFieldClear = value; }
        public UnityAction<string> OnInputFieldChange { get => _onInputFieldChange; set => _onInputFieldChange = value; }
        public TMP_InputField InputField { get => _inputField; set => _inputField = value; }

        private void Start()
        {
            InputField = transform.GetComponent<TMP_InputField>();
            // Adds ClearText to whatever is already set, so invoking OnInputFieldClear also
            // empties the field; assigning the property afterwards replaces it.
            _onInputFieldClear += ClearText;
            InputField.onValueChanged.AddListener(OnValueChange);
        }

        private void ClearText()
        {
            InputField.text = "";
        }

        public void OnValueChange(string value)
        {
            // Does nothing when no callback is assigned.
            OnInputFieldChange?.Invoke(value);
        }

        public void SetSelectedView()
        {
            InputField.image.sprite = selectedInputField;
        }

        public void SetUnSelectedView()
        {
            InputField.image.sprite = unSelectedInputField;
        }
    }
}
