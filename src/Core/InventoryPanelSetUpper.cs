/*
 * Manages the page views of an inventory view. It creates or hides page objects to match a page
 * count and picks the current page, then splits a flat artifact array into per-page free and
 * blocked lists for InventoryPageSetUpper. It also writes the page text, the slot-count text and
 * the swipe handlers. One PageSwitcher, built over the view's page text, holds the current page
 * number that CreatePages sets and that the swipe handlers then advance.
 */
using System.Collections.Generic;
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class InventoryPanelSetUpper
    {
        private InventoryView _inventoryView;
        private PageSwitcher _pageSwitcher;
        private int _pagesAmount;

        public InventoryPanelSetUpper(InventoryView inventoryView)
        {
            _inventoryView = inventoryView;
            _pageSwitcher = new PageSwitcher(_inventoryView.PagesText);
        }

        /// <summary>
        /// New pages are instantiated from the prefab as children of the inventory view and start
        /// hidden. When there are more pages than needed, the extras are hidden and the first
        /// visible needed page stays current; otherwise the last needed page is shown. Example: 3
        /// pages, only page 2 visible, 2 needed: page 2 is hidden, neither page 0 nor 1 is visible,
        /// so page 1 is shown with the text Page 2 / 2.
        /// </summary>
        public void CreatePages(int pagesAmount)
        {
            for (int i = _inventoryView.InventoryPageViews.Count; i < pagesAmount; i++)
            {
                GameObject page = GameObject.Instantiate(_inventoryView.ProfilePageViewPrefab, _inventoryView.transform);
                page.SetActive(false);
                _inventoryView.InventoryPageViews.Add(page.GetComponent<InventoryPageView>());
            }
            if (_inventoryView.InventoryPageViews.Count > pagesAmount)
            {
                for (int i = pagesAmount; i < _inventoryView.InventoryPageViews.Count; i++)
                {
                    _inventoryView.InventoryPageViews[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < pagesAmount; i++)
                {
                    if (_inventoryView.InventoryPageViews[i].gameObject.activeSelf)
                    {
                        SetUpPageText(i, pagesAmount);
                        _pageSwitcher.CurrentPageNumber = i;
                        // Returning here keeps the page that is already visible instead of
                        // activating another one.
                        return;
                    }
                }
                SetActivePage(pagesAmount, pagesAmount - 1);
            }
            else
            {
                if (pagesAmount != _pagesAmount)
                {
                    for (int i = 0; i < pagesAmount; i++)
                    {
                        if (_inventoryView.InventoryPageViews[i].gameObject.activeSelf)
                        {
                            SetUpPageText(i, pagesAmount);
                            _pageSwitcher.CurrentPageNumber = i;
                            return;
                        }
                    }
                }
                // Shows the first page when no visible page was kept.
                SetActivePage(pagesAmount, 0);
            }
        }

        /// <summary>
        /// Activates one page, syncs the switcher's current number to it and rewrites the page
        /// text.
        /// </summary>
        private void SetActivePage(int pagesAmount, int activePage)
        {
            _inventoryView.InventoryPageViews[activePage].gameObject.SetActive(true);
            _pageSwitcher.CurrentPageNumber = activePage;
            SetUpPageText(activePage, pagesAmount);
        }

        /// <summary>
        /// Page i takes artifact indices from i*pageArtifactsAmount up to the next multiple. For
        /// example, 10 artifacts at 4 per page give page 2 the indices 8 and 9, and any further
        /// page gets empty lists, so all its slots are hidden. Within a page, free items are placed
        /// before blocked ones whatever their order in the array.
        /// </summary>
        public void SetUpPages(int pageArtifactsAmount, ArtifactModel[] artifactModels, ArtifactsInfoStorage artefactsInfoStorage, IProvideRequestButtonRealisation provideRequestButtonRealisation = null, bool isButton = false, string gameZone = "")
        {
            InventoryPageSetUpper pageSetUpper = new InventoryPageSetUpper(artefactsInfoStorage);
            for (int i = 0; i < _inventoryView.InventoryPageViews.Count; i++)
            {
                List<ArtifactModel> freeArtifacts = new List<ArtifactModel>();
                List<ArtifactModel> blockedArtifacts = new List<ArtifactModel>();
                for (int j = 0; j < pageArtifactsAmount; j++)
                {
                    int id = j + i * pageArtifactsAmount;
                    // Stops at the end of the array so the last page can be partly filled.
                    if (artifactModels.Length - 1 < id)
                    {
                        break;
                    }
                    if (artifactModels[id].Blocked)
                    {
                        blockedArtifacts.Add(artifactModels[id]);
                    }
                    else
                    {
                        freeArtifacts.Add(artifactModels[id]);
                    }
                }
                // The start position passed on is the page's first artifact index.
                pageSetUpper.SetInventortArtifacts(freeArtifacts, blockedArtifacts, _inventoryView.InventoryPageViews[i], (i) * pageArtifactsAmount, provideRequestButtonRealisation, isButton, gameZone);
            }
        }

        public void SetUpPageText(int currentPage, int pagesAmount)
        {
            // Page numbers are zero-based inside and shown one-based.
            _inventoryView.PagesText.text = string.Format("Page {0} / {1}", currentPage + 1, pagesAmount);
        }

        public void SetUpAmountText(int maxArtefactsAmount, int currentArtefactAmount)
        {
            _inventoryView.AmountText.text = string.Format("Maximum slots amount: {0}/{1}", currentArtefactAmount, maxArtefactsAmount);
        }

        public void SetSwipeButton(ButtonView button, int pagesAmount, bool next)
        {
            // Clearing the delegate first keeps repeated setups from stacking handlers.
            button.OnButtonPressed = null;

            // The handler captures this instance's page switcher and the pagesAmount given now, so
            // it has to be set up again whenever the page count changes.
            button.OnButtonPressed += () =>
            {
                _pageSwitcher.SwitchPage(_inventoryView.InventoryPageViews, pagesAmount, next);
                SetUpPageText(_pageSwitcher.CurrentPageNumber, pagesAmount);
            };
        }
    }
}
