/*
 * Holds the right and left direction objects set in the inspector and exposes them read-only for
 * other code to use.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

namespace Core
{
    public class DirectionsView : MonoBehaviour
    {
        [SerializeField] private GameObject rightDirection;
        [SerializeField] private GameObject leftDirection;

        public GameObject RightDirection => rightDirection;
        public GameObject LeftDirection => leftDirection;
    }
}
