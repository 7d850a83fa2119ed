/*
 * Connects a description component on the same GameObject to anyone listening on the static
 * OnRecieveInfo event. Awake finds the component, gives it the extra text label and sends it once.
 * It then sends it again on every enable, and on every JS message while the object is active.
 */
using System;
using TMPro;
using UnityEngine;

namespace Core
{
    public class ConfirmView : MonoBehaviour
    {
        [SerializeField] private TMP_Text aditionalText;
        /// <summary>
        /// Static, so a single event is shared by every ConfirmView; each send carries that view's
        /// own description.
        /// </summary>
        public static Action<ISetButtonDescription> OnRecieveInfo;
        public ISetButtonDescription _buttonDescription;
        private Action _onMessageReceive;

        private void Awake()
        {
            // An ISetButtonDescription must be on the same GameObject; if there is none this
            // returns null and the next line throws.
            _buttonDescription = GetComponent<ISetButtonDescription>();
            // The label is set before the first send, so listeners already see it.
            _buttonDescription.Label = aditionalText;
            OnRecieveInfo?.Invoke(_buttonDescription);
            
            // The handler is added to a static event and removed in OnDestroy.
            JSMessageReceiver.OnMessageReceive += _onMessageReceive = () =>
            {
                // Inactive views ignore JS messages and send nothing.
                if (gameObject.activeSelf)
                {
                    OnRecieveInfo?.Invoke(_buttonDescription);
                }
            };
        }

        private void OnEnable()
        {
            // On first activation Awake runs before OnEnable, so listeners get the description
            // twice in a row.
            OnRecieveInfo?.Invoke(_buttonDescription);
        }

        private void OnDestroy()
        {
            JSMessageReceiver.OnMessageReceive -= _onMessageReceive;
        }
    }
}
