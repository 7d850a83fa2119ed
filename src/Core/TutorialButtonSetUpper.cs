/*
 * Hooks gameplay buttons to TutorialShower so that pressing the stash, depart, stats, shop or hire
 * controls asks for the matching tutorial, and makes the tutorials panel buttons replay theirs.
 * SetUp does all the wiring and then lets TutorialShower set which replay buttons are visible.
 * Handlers are added with +=, so each call to SetUp subscribes another set.
 */
using Data;
using Models;

using UnityEngine;
namespace Core
{
    public class TutorialButtonSetUpper : Controllers.IUIController
    {
        /// <summary>
        /// Position of the crew toggle among the player profile panel's toggles.
        /// </summary>
        private const int CrewButtonIndex = 4;
        private TutorialsPanel _tutorialsPanel;
        private TutorialShower _tutorialShower;
        private IResourcesStorageProvider _resourcesStorageProvider;
        private AssetProvider _assetProvider = new AssetProvider();

        public TutorialButtonSetUpper(IResourcesStorageProvider resourcesStorageProvider, ref TutorialShower tutorialShower)
        {
            _tutorialsPanel = new AssetProvider().GetAssetPrefab(Data.UIPanelVariants.TUTORIALS, resourcesStorageProvider).GetComponent<TutorialsPanel>();
            _tutorialShower = tutorialShower;
            _resourcesStorageProvider = resourcesStorageProvider;
        }

        /// <summary>
        /// The given button opens the tutorials panel by activating its prefab.
        /// </summary>
        public void SetUpButtonDependencies(AButtonView buttonView)
        {
            buttonView.OnButtonPressed += delegate ()
            {
                _assetProvider.GetAssetPrefab(UIPanelVariants.TUTORIALS, _resourcesStorageProvider).SetActive(true);
            };
        }
        public void SetUp()
        {
            SetStashButton();
            SetLeaveButton();
            SetProfileButton();
            SetShopButton();
            SetHireButton();
            SetTutorialsButtons();
            // Runs after the buttons are wired and sets which replay buttons in the tutorials
            // panel are visible.
            _tutorialShower.ActivateTutorials();
        }

        private void SetStashButton()
        {
            var stashButton = _assetProvider.GetAssetPrefab(ConstantsData.STASH_BUTTON, _resourcesStorageProvider).GetComponent<AButtonView>();
            stashButton.OnButtonPressed += delegate ()
            {
                // The handler only names the variant; TryShowTutorial decides whether anything is
                // shown.
                _tutorialShower.TryShowTutorial(TutorialVariants.STASH_VISIT);
            };
        }

        private void SetLeaveButton()
        {
            var leaveVisitButton = _assetProvider.GetAssetPrefab(ConstantsRequestButtonsData.DEPART, _resourcesStorageProvider).GetComponent<AButtonView>();
            leaveVisitButton.OnButtonPressed += delegate ()
            {
                _tutorialShower.TryShowTutorial(TutorialVariants.LEAVE_VISIT);
            };
        }

        private void SetProfileButton()
        {
            var profileButton = _assetProvider.GetAssetPrefab(UIButtonVariants.STATS, _resourcesStorageProvider).GetComponent<AButtonView>();
            profileButton.OnButtonPressed += delegate ()
            {
                _tutorialShower.TryShowTutorial(TutorialVariants.PROFILE_VISIT);
            };
        }
        private void SetShopButton()
        {
            var shopButton = _assetProvider.GetAssetPrefab(ConstantsData.SHOP_BUTTON, _resourcesStorageProvider).GetComponent<AButtonView>();
            shopButton.OnButtonPressed += delegate ()
            {
                _tutorialShower.TryShowTutorial(TutorialVariants.SHOP_VISIT);
            };
        }

        private void SetHireButton()
        {
            // The toggle fires on both switching on and off, and either change asks for the hire
            // tutorial, as does the hire button below.
            _assetProvider.GetAssetPrefab(Data.UIWindowPanelVariants.PLAYER_PROFILE, _resourcesStorageProvider).
                GetComponent<PlayerProfileView>().PanelButtons.Toggles[CrewButtonIndex].onValueChanged.AddListener(delegate (bool active)
                {
                    _tutorialShower.TryShowTutorial(TutorialVariants.HIRE_VISIT);
                });

            var hireButton = _assetProvider.GetAssetPrefab(Data.DockGameplayButtonsVariants.HIRE, _resourcesStorageProvider).GetComponent<AButtonView>();
            hireButton.OnButtonPressed += delegate ()
            {
                _tutorialShower.TryShowTutorial(TutorialVariants.HIRE_VISIT);
            };
        }

        private void SetTutorialsButtons()
        {
            // Each handler captures its own item, since the foreach variable is new on every
            // iteration.
            foreach (var item in _tutorialsPanel.TutorialButtons)
            {
                var button = _tutorialsPanel.TutorialButtons[item.Key];
                button.OnButtonPressed += delegate ()
                {
                    // Replays with showAnyWay set, so the tutorial opens whatever its state and
                    // TryShowTutorial does not mark it completed. The button's Variant must itself
                    // be a key in TutorialButtons.
                    _tutorialShower.TryShowTutorial(_tutorialsPanel.TutorialButtons[item.Value.Variant].Variant, true);
                };
            }
        }
    }
}
