/*
 * Exposes the inspector-assigned toggles of one page and the page's own GameObject, so other code
 * can read the toggles and show or hide the page.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class ButtonsPageView : MonoBehaviour
    {
        [SerializeField] private Toggle[] _toggles;

        public Toggle[] Toggles => _toggles;
        public GameObject PageGameObject => gameObject;
    }
}
