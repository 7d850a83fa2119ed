/*
 * Builds and fills the paged card panel. CreatePages makes sure enough page objects exist and
 * shows only the first. SetUpPages splits the card array into fixed-size slices per page, filters
 * each slice by the place being shown and hands it to NFTPageSetUpper. A PageSwitcher bound to the
 * page text tracks the current page for the swipe buttons. CreatePages is expected to run before
 * SetUpPages, since the latter walks every page object that exists.
 */
using Core.Controllers;
using Models;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class NFTPanelSetUpper
    {
        private NFTPanelView _nFTPanelView;
        private ISpriteResource _nFTSpritesResources;
        private PageSwitcher _pageSwitcher;

        private int _enabledNFTAmount;

        public NFTPanelSetUpper(NFTPanelView nFTPanelView, ISpriteResource nFTSpritesResources)
        {
            _nFTPanelView = nFTPanelView;
            _nFTSpritesResources = nFTSpritesResources;
            _pageSwitcher = new PageSwitcher(_nFTPanelView.PagesText);
        }

        /// <summary>
        /// Pages beyond pagesAmount are not removed, only hidden, and later SetUpPages calls still
        /// fill them.
        /// </summary>
        public void CreatePages(int pagesAmount)
        {
            for (int i = 0; i < _nFTPanelView.NFTPageViews.Count; i++)
            {
                _nFTPanelView.NFTPageViews[i].PageGameObject.SetActive(false);
            }

            // New pages start hidden and go first among the panel's children; with 2 existing
            // pages and pagesAmount 4, pages 2 and 3 are created.
            for (int i = _nFTPanelView.NFTPageViews.Count; i < pagesAmount; i++)
            {
                GameObject nFTPageView = Object.Instantiate(_nFTPanelView.NFTPageViewPrefab, _nFTPanelView.transform);
                nFTPageView.transform.SetAsFirstSibling();
                nFTPageView.SetActive(false);
                _nFTPanelView.NFTPageViews.Add(nFTPageView.GetComponent<NFTPageView>());
            }
            if (_nFTPanelView.NFTPageViews.Count > 0)
            {
                _nFTPanelView.NFTPageViews[0].PageGameObject.SetActive(true);
            }
        }

        public void SetUpPages(int pageNftAmount, NFTCardModel[] nFTCardModel, NFTPanelController nFTPanelController, string nftPlace, string stashId = null)
        {
            _enabledNFTAmount = 0;
            NFTPageSetUpper pageSetUpper = new NFTPageSetUpper(_nFTPanelView, _nFTSpritesResources);

            for (int i = 0; i < _nFTPanelView.NFTPageViews.Count; i++)
            {
                List<NFTCardModel> nFTCardModels = new List<NFTCardModel>();
                // Page i covers card indexes i*pageNftAmount up to (i+1)*pageNftAmount-1; with 6
                // per page, page 1 covers 6 to 11, and the break stops at the array end.
                for (int k = i * pageNftAmount; k < (i + 1) * pageNftAmount; k++)
                {
                    if (k >= nFTCardModel.Length)
                    {
                        break;
                    }

                    _enabledNFTAmount += nFTCardModel[k].on == NFTConstants.ACTIVE_SHIP ? 1 : 0;
                    // The ship place takes every card in the slice, while stash and bank take only
                    // cards not placed in either of the other two.
                    if (nftPlace == NFTConstants.ACTIVE_SHIP)
                    {
                        nFTCardModels.Add(nFTCardModel[k]);
                    }

                    // Filtering happens after slicing, so a page can show fewer cards than
                    // pageNftAmount, and the rest of its views get no model.
                    if (nftPlace == NFTConstants.ACTIVE_STASH 
                        && nFTCardModel[k].on != NFTConstants.ACTIVE_SHIP
                        && nFTCardModel[k].on != NFTConstants.ACTIVE_BANK
                        )
                    {
                        nFTCardModels.Add(nFTCardModel[k]);
                    }
                    if (nftPlace == NFTConstants.ACTIVE_BANK 
                        && nFTCardModel[k].on != NFTConstants.ACTIVE_SHIP
                        && nFTCardModel[k].on != NFTConstants.ACTIVE_STASH
                        )
                    {
                        nFTCardModels.Add(nFTCardModel[k]);
                    }
                }
                // Called even for an empty list, so pages with no cards left still have all their
                // views initialised with no model.
                pageSetUpper.SetNFTCards(_nFTPanelView.NFTPageViews[i], nFTCardModels, nFTPanelController, nftPlace, stashId);
            }

        }
        public void SetNFTImages(int pageNftAmount, NFTCardModel[] nFTCardModel)
        {
            NFTPageSetUpper pageSetUpper = new NFTPageSetUpper(_nFTPanelView, _nFTSpritesResources);

            for (int i = 0; i < _nFTPanelView.NFTPageViews.Count; i++)
            {
                List<NFTCardModel> nFTCardModels = new List<NFTCardModel>();
                for (int k = i * pageNftAmount; k < (i + 1) * pageNftAmount; k++)
                {
                    if (k >= nFTCardModel.Length)
                    {
                        break;
                    }

                    _enabledNFTAmount += nFTCardModel[k].on == NFTConstants.ACTIVE_SHIP ? 1 : 0;
                    nFTCardModels.Add(nFTCardModel[k]);
                }

                // Unlike SetUpPages, images use the whole slice without filtering by place.
                pageSetUpper.SetNFTImages(_nFTPanelView.NFTPageViews[i], nFTCardModels);
            }
        }

        public void SetCaptainNFTImage(CaptainPanelView captainView, NFTCardModel[] nFTCardModel)
        {
            NFTPageSetUpper pageSetUpper = new NFTPageSetUpper(_nFTPanelView, _nFTSpritesResources);
            pageSetUpper.SetNFTCapitanImages(captainView, nFTCardModel);
        }

        /// <summary>
        /// currentPage is zero-based; page 0 of 3 shows "Page 1 / 3".
        /// </summary>
        public void SetUpTexts(int currentPage, int pagesAmount)
        {
            _nFTPanelView.PagesText.text = string.Format("Page {0} / {1}", currentPage + 1, pagesAmount);
        }

        public void SetSwipeButton(ButtonView button, int pagesAmount, bool next)
        {
            // Clearing the handler first keeps repeated setups from stacking several page switches
            // on one press.
            button.OnButtonPressed = null;
            button.OnButtonPressed += () =>
            {
                if (_nFTPanelView.NFTStatsPanel != null)
                {
                    // The stats panel is hidden on every page change, so details of a card from
                    // the previous page do not stay on screen.
                    _nFTPanelView.NFTStatsPanel.gameObject.SetActive(false);
                }
                _pageSwitcher.SwitchPage<NFTPageView>(_nFTPanelView.NFTPageViews, pagesAmount, next);
                SetUpTexts(_pageSwitcher.CurrentPageNumber, pagesAmount);
            };
        }

    }
}
