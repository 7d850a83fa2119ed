/*
 * Entry points for the shop artifact panel, each creating a fresh ShopPagesSetUpper over the given
 * view, so no page state is kept here between calls.
 */
using Data;

namespace Core
{
    public class ShopPanelSetUpper
    {
        public void SetUpArtifactsPanel(int artifactsAmount, ShopArtifactInventoryView shopPanel, int pageArtifactsAmount)
        {
            ShopPagesSetUpper pageSetUpper = new ShopPagesSetUpper(shopPanel);
            // Rounds up: 10 artifacts at 4 per page give 2.5, which is not equal to 2, so there
            // are 3 pages; 8 artifacts at 4 per page give exactly 2.
            int pagesAmount = ((float)artifactsAmount / pageArtifactsAmount) ==
                    artifactsAmount / pageArtifactsAmount ? artifactsAmount / pageArtifactsAmount : artifactsAmount / pageArtifactsAmount + 1;
            // No artifacts still yields one page, so the panel has a page to show.
            pagesAmount = pagesAmount == 0 ? 1 : pagesAmount;
            pageSetUpper.CreatePages(pagesAmount);
            // Uses the same setter instance as CreatePages, so the swipe buttons share the
            // switcher that CreatePages updated.
            pageSetUpper.SetSwipeButton(shopPanel.SwipeRightButton, pagesAmount, true);
            pageSetUpper.SetSwipeButton(shopPanel.SwipeLeftButton, pagesAmount, false);
        }
        public void SetUpAmountText(ShopArtifactInventoryView shopPanel, int af_slots, int artifactsAmount)
        {
            ShopPagesSetUpper pageSetUpper = new ShopPagesSetUpper(shopPanel);
            // af_slots is the maximum and artifactsAmount is the current count.
            pageSetUpper.SetUpAmountText(af_slots, artifactsAmount);

        }

        public void SetUpPages(ArtifactModel[] artifactModels, ShopArtifactInventoryView shopPanel, ArtifactsInfoStorage artefactsInfoStorage)
        {
            ShopPagesSetUpper pageSetUpper = new ShopPagesSetUpper(shopPanel);
            pageSetUpper.SetUpPages(artifactModels, artefactsInfoStorage);
        }
    }
}
