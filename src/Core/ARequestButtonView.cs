/*
 * Request button base that forwards activation, send and remove actions to the ARequestButton held
 * in _aRequestButton, resetting it after each send or remove. Subclasses assign _aRequestButton
 * before calling base SetButton. Start skips a null request button, but the other methods
 * dereference it directly.
 */
using Unity.VectorGraphics;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    [RequireComponent(typeof(SVGImage))]
    [RequireComponent(typeof(Button))]
    public abstract class ARequestButtonView : AButtonView
    {
        protected ARequestButton _aRequestButton;

        public virtual void SetButton(IProvideRequestButtonRealisation provideRequestButtonRealisation)
        {
            _aRequestButton.ResetButton(null);
        }

        public virtual void ButtonActivation()
        {
            _aRequestButton.ActivateButtonAction();
        }

        public virtual void RemoveRequest()
        {
            _aRequestButton.RemoveRequest();
            _aRequestButton.ResetButton(null);
        }

        public void SendRequest()
        {
            _aRequestButton.SendRequest();
            _aRequestButton.ResetButton(null);
        }

        public void Start()
        {
            _aRequestButton?.ResetButton(null);
        }
    }
}
