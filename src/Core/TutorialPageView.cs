/*
 * One tutorial's set of pages with close and skip buttons, tagged with the tutorial variant it
 * belongs to.
 */
using UnityEngine;

namespace Core
{
    public class TutorialPageView : MonoBehaviour
    {
        public TutorialVariants Variant
        {
            get { return variant;}
        }

        public SwitchButton CloseButton
        {
            get { return closeButton; }
        }

        public SwitchButton SkipButton
        {
            get { return skipButton; }
            set { skipButton = value; }
        }

        [SerializeField] private GameObject[] pages;
        [SerializeField] private SwitchButton closeButton;
        [SerializeField] private SwitchButton skipButton;
        [SerializeField] private TutorialVariants variant;

        private void OnEnable()
        {
            // Every enable shows only the first page and hides the rest, so reopening a tutorial
            // starts from its beginning; an empty pages array shows nothing.
            for (var i = 0; i < pages.Length; i++)
            {
                pages[i].SetActive(i == 0);
            }
        }
    }
}
