/*
 * Opens and closes tutorial pages in the shared tutorial view and keeps the replay buttons in the
 * tutorials panel in step with the progress held in TutorialInfo. TryShowTutorial shows a page
 * when TutorialInfo.UnactiveTutorial returns true for it, or when forced, and then records
 * completion; ActivateTutorials sets each replay button from the same check.
 */
using Data;
using UnityEngine;

namespace Core
{
    public class TutorialShower
    {
        private TutorialInfo _tutorialInfo;
        private TutorialView _tutorialView;
        private TutorialsPanel _tutorialsPanel;

        public TutorialShower(IResourcesStorageProvider resourcesStorageProvider, ref TutorialInfo tutorialInfo)
        {
            _tutorialView = new AssetProvider().GetAssetPrefab(ConstantsData.TUTORIAL_PANEL, resourcesStorageProvider).GetComponent<TutorialView>();
            _tutorialsPanel = new AssetProvider().GetAssetPrefab(UIPanelVariants.TUTORIALS, resourcesStorageProvider).GetComponent<TutorialsPanel>();

            // Assigning null first drops any earlier subscribers, so after construction the close
            // and skip buttons call only this instance's CloseTabs.
            _tutorialView.CloseButton.OnButtonPressed = null;
            _tutorialView.CloseButton.OnButtonPressed += delegate ()
            {
                CloseTabs();
            };

            foreach (var item in _tutorialView.Tutorials.Values)
            {
                item.CloseButton.OnButtonPressed = null;
                item.CloseButton.OnButtonPressed += delegate ()
                {
                    CloseTabs();
                };
                item.SkipButton.OnButtonPressed = null;
                item.SkipButton.OnButtonPressed += delegate ()
                {
                    CloseTabs();
                };
            }
            _tutorialInfo = tutorialInfo;
        }
        private void CloseTabs()
        {
            new UIAnimator().CanvasGroupShowAnimation(_tutorialView.CanvasGroup, false);
            _tutorialView.gameObject.SetActive(false);
            foreach (var item in _tutorialView.Tutorials.Values)
            {
                item.gameObject.SetActive(false);
            }
        }
        public void TryShowTutorial(TutorialVariants variant, bool showAnyWay = false)
        {
            if (_tutorialInfo.UnactiveTutorial(variant) || showAnyWay)
            {
                // Closing everything first leaves only the requested page visible.
                CloseTabs();
                _tutorialView.gameObject.SetActive(true);
                // The variant must be a key in both Tutorials and TutorialButtons, or the indexer
                // throws.
                _tutorialView.Tutorials[variant].gameObject.SetActive(true);

                new UIAnimator().CanvasGroupShowAnimation(_tutorialView.CanvasGroup, true);
                _tutorialsPanel.TutorialButtons[variant].gameObject.SetActive(true);

                // Forced replays leave progress unchanged.
                if (!showAnyWay)
                {
                    _tutorialInfo.TutorialCompleted(variant);
                }
            }
        }

        public void ActivateTutorials()
        {
            foreach (var tutorial in _tutorialsPanel.TutorialButtons.Keys)
            {
                // A replay button is visible only when UnactiveTutorial returns false for its
                // variant.
                _tutorialsPanel.TutorialButtons[tutorial].gameObject.SetActive(!(_tutorialInfo.UnactiveTutorial(tutorial)));
            }
        }
    }
}
