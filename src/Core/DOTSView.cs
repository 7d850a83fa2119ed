/*
 * Exposes the inspector-assigned DOT views as an array, so other code can reach each dot's
 * cooldown display.
 */
using UnityEngine;

namespace Core
{
    public class DOTSView : MonoBehaviour
    {
        [SerializeField] private DOTView[] _dots;

        public DOTView[] Dots => _dots;
    }
}
