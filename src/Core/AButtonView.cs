/*
 * Base button component that connects a Unity Button's click to two callback slots and swaps the
 * button's sprite through a ButtonViewChanger. Awake adds two click listeners: the first runs
 * OnButtonPressed, the second runs OnViewButtonPressed and then plays the shared button sound. A
 * handler that Awake adds to OnViewButtonPressed redraws the button after each click, and another
 * added to OnInteractionSwitch redraws it whenever interactability is toggled. Hover highlighting
 * applies only when highlight is set, the button is not pressed and it is interactable.
 */
using System;
using Unity.VectorGraphics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Core
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(SVGImage))]
    public abstract class AButtonView: MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public Button Button
        {
            get { return _button; }
        }

        public Action OnButtonPressed
        {
            get { return _onButtonPressed; }
            set { _onButtonPressed = value; }
        }

        public Action OnViewButtonPressed
        {
            get { return _onViewButtonPressed; }
            set { _onViewButtonPressed = value; }
        }

        public Action<bool> OnInteractionSwitch
        {
            get { return _onInteractionSwitch; }
            set { _onInteractionSwitch = value; }
        }

        public Sprite SelectedButtonSprite
        {
            get { return selectedButtonSprite; }
        }

        public Sprite UnselectedButtonSprite
        {
            get { return unselectedButtonSprite; }
        }

        public bool Highlight
        {
            get { return highlight; }
            set { highlight = value; }
        }

        [SerializeField] protected bool changeViewOnClick = false;
        [SerializeField] protected bool highlight = false;
        
        [SerializeField] private Sprite selectedButtonSprite;
        [SerializeField] private Sprite unselectedButtonSprite;

        [SerializeField] private Button _button;

        protected readonly ButtonViewChanger _buttonViewChanger = new ButtonViewChanger();
        
        private Action _onButtonPressed;
        private Action _onViewButtonPressed;
        private Action<bool> _onInteractionSwitch;

        /// <summary>
        /// True while the button is shown as pressed; SwitchButton sets it, hover handling reads it
        /// to skip changes, and ChangeButtonView uses it to pick the view.
        /// </summary>
        protected bool _pressed;

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            if (highlight && !_pressed && _button.interactable)
            {
                _buttonViewChanger.ChangeView(this, true);
            }
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            if (highlight && !_pressed && _button.interactable)
            {
                _buttonViewChanger.ChangeView(this, false);
            }
        }

        void Awake()
        {
            if (_button == null)
            {
                _button = transform.GetComponent<Button>();
            }
            // The lambda reads _onButtonPressed at click time, so a callback assigned through
            // OnButtonPressed after Awake is still called.
            _button.onClick.AddListener(() =>
            {
                _onButtonPressed?.Invoke();
            });
            _button.onClick.AddListener(()=> 
            {
                _onViewButtonPressed?.Invoke();
                SoundProvider.SoundPlayer.PlaySound(SoundEnums.BUTTON_SOUND);
            });

            // Assigning OnViewButtonPressed or OnInteractionSwitch with = after Awake drops these
            // redraw handlers; adding with += keeps them.
            _onViewButtonPressed += () =>
            {
                ChangeButtonView();
            };

            _onInteractionSwitch += (bool active) =>
            {
                ChangeButtonView();
            };
        }

        public void SwitchButton(bool pressed)
        {
            _pressed = pressed;
            _buttonViewChanger.ChangeView(this, pressed);
        }
        
        public void SwitchInteraction(bool interactable)
        {
            // Subscribers run before interactable is updated, so any of them reading
            // Button.interactable sees the previous value.
            OnInteractionSwitch?.Invoke(interactable);
            _button.interactable = interactable;
        }
        
        /// <summary>
        /// With changeViewOnClick set, the view follows _pressed; otherwise the view is always
        /// redrawn with false, whatever the pressed state.
        /// </summary>
        public virtual void ChangeButtonView()
        {
            if (changeViewOnClick)
            {
                _buttonViewChanger.ChangeView(this, _pressed);
                return;
            }
            _buttonViewChanger.ChangeView(this, false);
        }
    }
}
