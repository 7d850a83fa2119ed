/*
 * Exposes two transforms, one for the entity buttons and one for the sort buttons, so other code
 * can place or toggle them.
 */
using UnityEngine;

namespace Core
{
    public class ClickableEntityButtonsView : MonoBehaviour
    {
        [SerializeField] private Transform buttonsView;
        [SerializeField] private Transform sortButtonsView;

        public Transform ButtonsView => buttonsView;
        public Transform SortButtonsView => sortButtonsView;
    }
}
