/*
 * Holds the inspector-assigned set of regular toggle views.
 */
using Data;
using UnityEngine;

namespace Core
{
    public class TogglesView : MonoBehaviour
    {
        [SerializeField]
        private ToggleView[] regularToggles;

        public ToggleView[] RegularToggles => regularToggles;
    }
}
