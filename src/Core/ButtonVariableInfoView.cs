/*
 * Info button whose description comes from an ISetButtonDescription component on the same object,
 * which is wired to the extra text label in Awake. It raises the static OnRecieveInfo with that
 * description on enable, on press and whenever JSMessageReceiver reports a message.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    public class ButtonVariableInfoView : ButtonInfoView
    {
        public  ISetButtonDescription _buttonDescription;
        
        /// <summary>
        /// Static, so one subscriber hears every instance and tells them apart by the description
        /// it receives.
        /// </summary>
        public static Action<ISetButtonDescription> OnRecieveInfo;
        private Action _onMessageReceive;
        void Awake()
        {
            // The object must carry an ISetButtonDescription component, because the next line uses
            // the result without a check.
            _buttonDescription = GetComponent<ISetButtonDescription>();
            _buttonDescription.Label = aditionalText;
            // Subscribes a lambda that OnDestroy removes, so a destroyed instance is not left
            // referenced by JSMessageReceiver.
            JSMessageReceiver.OnMessageReceive += _onMessageReceive = () =>
            {
                OnRecieveInfo?.Invoke(_buttonDescription);
            };
        }

        void OnEnable()
        {
            OnRecieveInfo?.Invoke(_buttonDescription);
        }

        void OnDestroy()
        {
            JSMessageReceiver.OnMessageReceive -= _onMessageReceive;
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            OnRecieveInfo?.Invoke(_buttonDescription);
        }
    }
}
