using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    public class ButtonVariableInfoView : ButtonInfoView
    {
        /// <summary>
        /// Requires a sibling component that implements ISetButtonDescription. Awake dereferences
        /// it without a check.
        /// </summary>
        public  ISetButtonDescription _buttonDescription;
        
        /// <summary>
        /// A static event shared by every instance, with the sender passed so listeners can fill in
        /// its description.
        /// </summary>
        public static Action<ISetButtonDescription> OnRecieveInfo;
        void Awake()
        {
            _buttonDescription = GetComponent<ISetButtonDescription>();
            _buttonDescription.Label = aditionalText;
            // Subscribes a lambda that is never removed, so a destroyed instance stays referenced
            // by JSMessageReceiver.
            JSMessageReceiver.OnMessageReceive += () =>
            {
                OnRecieveInfo?.Invoke(_buttonDescription);
            };
        }

        void OnEnable()
        {
            OnRecieveInfo?.Invoke(_buttonDescription);
        }

        /// <summary>
        /// Requests fresh description text each time the button is pressed.
        /// </summary>
        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            OnRecieveInfo?.Invoke(_buttonDescription);
        }
    }
}
