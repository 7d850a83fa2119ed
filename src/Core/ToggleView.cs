/*
 * Forwards changes of the Toggle to a parameterless callback and carries an inspector-set variant
 * identifying the toggle.
 */
using System;
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    [RequireComponent(typeof(Toggle))]
    public class ToggleView : MonoBehaviour
    {
        private Action _onToogleChange;
        [SerializeField]
        private Toggle _toggle;
        [SerializeField]
        private ToggleVariants _toggleVariant;

        public Toggle Toggle => _toggle;
        public Action OnToogleChange { get => _onToogleChange; set => _onToogleChange = value; }
        public ToggleVariants ToggleVariant => _toggleVariant;

        private void Start()
        {
            // Drops the new bool value; the callback is read when the event fires, so one assigned
            // after Start still runs.
            _toggle.onValueChanged.AddListener((bool b) => { OnToogleChange?.Invoke(); });
        }
    }
}
