/*
 * Holds the login form's buttons, input fields, error text and alert canvas group, and reports
 * whether both fields have content.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class LoginPanelView : MonoBehaviour
    {
        [SerializeField] private ButtonView loginButton;
        [SerializeField] private ButtonView registerButton;
        [SerializeField] private TMPInputFieldView loginInputField;
        [SerializeField] private TMPInputFieldView passwordInputField;
        [SerializeField] private TMP_Text loginErrorTextObject;
        [SerializeField] private CanvasGroup alertCanvasGroup;
        private bool _canLogin = false;

        public ButtonView LoginButton => loginButton;
        public TMPInputFieldView LoginInputField => loginInputField;
        public TMPInputFieldView PasswordInputField => passwordInputField;
        public TMP_Text LoginErrorTextObject => loginErrorTextObject;
        /// <summary>
        /// Computed on each read: true only when neither InputText equals an empty string, so a
        /// field holding only spaces still counts as filled.
        /// </summary>
        public bool CanLogin { get => LoginInputField.InputText != "" && PasswordInputField.InputText != ""; }
        public ButtonView RegisterButton => registerButton;
        public CanvasGroup AlertCanvasGroup => alertCanvasGroup;
    }
}
