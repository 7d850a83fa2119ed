/*
 * Binds this button view to a command-button implementation that a provider picks by the
 * serialized variant. SetButton must be called first: it gets the implementation, gives it the
 * info view and this view, and sets up its text and mark images. SetView and ButtonActivation only
 * forward to that implementation, so calling them earlier throws a NullReferenceException.
 */
using TMPro;
using Unity.VectorGraphics;
using UnityEngine;

namespace Core
{
    /// <summary>
    /// Unity adds an Animator whenever this component is added, so the animator field can be
    /// assigned from the same object.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class CommandButton : AButtonView
    {
        [SerializeField] private CommandButtonVariants _buttonVariant;
        [SerializeField] private TMP_Text buttonText;
        [SerializeField] private Animator animator;
        [SerializeField] private ButtonInfoView buttonInfoView;
        [SerializeField] private SVGImage[] markImages;

        private ACommandButton _button;

        public void SetButton(IProvideCommandButtonRealisation provideCommandButtonRealisation)
        {
            _button = provideCommandButtonRealisation.GetButtonVariant(_buttonVariant);
            // The info view and this view are handed over before SetUpButton, so the setup can
            // already use them.
            _button.ButtonInfo = buttonInfoView;
            _button.AButtonView = this;
            _button.SetUpButton(buttonText, markImages);
        }

        public void SetView()
        {
            // Passes null, so the implementation gets no extra argument here.
            _button.SetView(null);
        }

        public void ButtonActivation()
        {
            _button.ActivateButtonAction();
        }
    }
}
