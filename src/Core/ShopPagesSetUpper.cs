/*
 * Manages the shop inventory's artifact pages. CreatePages grows the page list to the needed count
 * and hides the pages beyond it. SetUpPages hands each page its slice of the artifact array. The
 * swipe buttons move between pages through a PageSwitcher bound to the page text. The switcher
 * lives in this instance, so the swipe handlers only see page changes made through the same
 * ShopPagesSetUpper.
 */
using System.Linq;
using Core;
using Data;
using UnityEngine;

namespace Core
{
    public class ShopPagesSetUpper
    {
        private ShopArtifactInventoryView _shopPanelView;
        private PageSwitcher _pageSwitcher;

        public ShopPagesSetUpper(ShopArtifactInventoryView shopPanelView)
        {
            _shopPanelView = shopPanelView;
            _pageSwitcher = new PageSwitcher(_shopPanelView.PagesText);
        }

        public void CreatePages(int pagesAmount)
        {
            for (int i = _shopPanelView.InventoryPageViews.Count; i < pagesAmount; i++)
            {
                // New pages are created hidden and placed first among the panel's children.
                GameObject profilePageView = Object.Instantiate(_shopPanelView.ProfilePageViewPrefab, _shopPanelView.transform);
                profilePageView.SetActive(false);
                profilePageView.transform.SetAsFirstSibling();
                _shopPanelView.InventoryPageViews.Add(profilePageView.GetComponent<ShopArtifactsPage>());
            }

            // Pages past the new count are hidden, so a page left visible there gives way to the
            // first page.
            for (int i = pagesAmount; i < _shopPanelView.InventoryPageViews.Count; i++)
            {
                _shopPanelView.InventoryPageViews[i].gameObject.SetActive(false);
            }

            // Keeps the page that is already visible and updates its text and the switcher's page;
            // this assumes the list holds at least pagesAmount pages.
            for (int i = 0; i < pagesAmount; i++)
            {
                if (_shopPanelView.InventoryPageViews[i].gameObject.activeSelf)
                {
                    SetUpPageText(i, pagesAmount);
                    _pageSwitcher.CurrentPageNumber = i;
                    return;
                }
            }

            // Reached only when none of the first pagesAmount pages is visible, for example on
            // first setup, so the first page is shown.
            _shopPanelView.InventoryPageViews[0].gameObject.SetActive(true);
            SetUpPageText(0, pagesAmount);

        }
        /// <summary>
        /// Each page gets its own slice of the artifact array, as many as it has views.
        /// </summary>
        public void SetUpPages(ArtifactModel[] artifactModel, ArtifactsInfoStorage artefactsInfoStorage)
        {

            InventoryPageSetUpper pageSetUpper = new InventoryPageSetUpper(artefactsInfoStorage);

            for (int i = 0; i < _shopPanelView.InventoryPageViews.Count; i++)
            {
                int pageSize = _shopPanelView.InventoryPageViews[i].ShopArtifactViews.Length;
                // With 8 views per page, page 2 gets artifacts 16 to 23; pages past the array end
                // get an empty array.
                pageSetUpper.SetShopArtifacts(artifactModel.Skip(i * pageSize).Take(pageSize).ToArray(), _shopPanelView.InventoryPageViews[i]);
            }

        }
        public void SetUpPageText(int currentPage, int pagesAmount)
        {
            _shopPanelView.PagesText.text = string.Format("Page {0} / {1}", currentPage + 1, pagesAmount);
        }

        public void SetUpAmountText(int maxArtefactsAmount,int currentArtefactAmount)
        {
            // The current amount comes first: max 20 and current 7 show "Maximum slots amount:
            // 7/20".
            _shopPanelView.AmountText.text = string.Format("Maximum slots amount: {0}/{1}", currentArtefactAmount, maxArtefactsAmount);
        }

        public void SetSwipeButton(ButtonView button, int pagesAmount, bool next)
        {
            // Cleared first so that repeated setups leave one page switch per press.
            button.OnButtonPressed = null;
            button.OnButtonPressed += () =>
            {
                _pageSwitcher.SwitchPage<ShopArtifactsPage>(_shopPanelView.InventoryPageViews, pagesAmount, next);
                SetUpPageText(_pageSwitcher.CurrentPageNumber, pagesAmount);
            };
        }

    }
}
