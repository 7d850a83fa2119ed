/*
 * Relays each value change of the TMP_Dropdown on the same object to a parameterless callback that
 * other code assigns.
 */
using System;
using TMPro;
using UnityEngine;

namespace Core
{
    [RequireComponent(typeof(TMP_Dropdown))]
    public class DropdownView : MonoBehaviour
    {
        private Action _onDropdownValueChange;

        [SerializeField] private TMP_Dropdown _dropdown;

        public TMP_Dropdown Dropdown => _dropdown;
        public Action OnDropdownValueChange { get => _onDropdownValueChange; set => _onDropdownValueChange = value; }

        private void Start()
        {
            // The listener reads OnDropdownValueChange at every change, so a callback assigned
            // after Start still fires; the new index is dropped, so handlers must read it from the
            // dropdown itself.
            gameObject.GetComponent<TMP_Dropdown>().onValueChanged.AddListener((b) =>
            {
                OnDropdownValueChange?.Invoke();
            });
        }
    }
}
