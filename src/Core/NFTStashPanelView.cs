/*
 * Exposes a stash panel's page prefab, left and right swipe buttons and page text, all set in the
 * inspector and read-only; the class has no logic of its own.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class NFTStashPanelView : MonoBehaviour
    {
        [SerializeField] private GameObject pagePrefab;
        [SerializeField] private ButtonView swipeLeftButton;
        [SerializeField] private ButtonView swipeRightButton;
        [SerializeField] private TMP_Text pagesText;

        public GameObject PagePrefab => pagePrefab;
        public ButtonView SwipeLeftButton => swipeLeftButton;
        public ButtonView SwipeRightButton => swipeRightButton;
        public TMP_Text PagesText => pagesText;
    }
}
