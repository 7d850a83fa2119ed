/*
 * Fills one page of card views, or a captain panel, from lists of card models. View slot i takes
 * model i, and slots past the end of the list get no model. For cards shown in the active-ship
 * place, it also registers each card with the panel controller and wires its frame button to open
 * the shared stats panel. Sprites are looked up in the sprite resource by the card id as a string.
 */
using Core;
using Core.Controllers;
using Models;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class NFTPageSetUpper
    {
        private NFTPanelView _nFTPanelView;
        private ISpriteResource _nFTSpritesResources;

        public NFTPageSetUpper(NFTPanelView nFTPanelView, ISpriteResource nFTSpritesResources)
        {
            _nFTPanelView = nFTPanelView;
            _nFTSpritesResources = nFTSpritesResources;
        }

        /// <summary>
        /// Does nothing when cardModels is null; a shorter list leaves the remaining views
        /// initialised with a null model, so 4 models on a 6-view page fill views 0 to 3, and views
        /// 4 and 5 get null.
        /// </summary>
        public void SetNFTCards(
            NFTPageView nFTPage,
            List<NFTCardModel> cardModels,
            NFTPanelController nFTPanelController,
            string nftPlace = null,
            string stashId = null
        )
        {
            if (cardModels != null)
            {
                // One changer serves the whole page and is shared by every frame button handler
                // set up below.
                var panelViewChanger = new NFTInfoPanelViewChanger(_nFTPanelView.NFTStatsPanel);

                for (int i = 0; i < nFTPage.NFTCardViews.Length; i++)
                {
                    NFTCardModel currentCardModel = cardModels.Count > i ? cardModels[i] : null;

                    nFTPage.NFTCardViews[i].Init(currentCardModel, nftPlace, stashId);

                    if (
                        currentCardModel != null
                        && nftPlace == NFTConstants.ACTIVE_SHIP
                    )
                    {
                        // The first argument tells the controller whether the card is currently on
                        // the ship.
                        nFTPanelController.AddCardToDictionary(
                            currentCardModel.on == NFTConstants.ACTIVE_SHIP,
                            currentCardModel,
                            nFTPage.NFTCardViews[i]
                        );

                        // This replaces the old handler, so calling this again for the same page
                        // leaves one handler, for the card the view shows now.
                        NFTCardView cardView = nFTPage.NFTCardViews[i];
                        cardView.FrameButton.OnButtonPressed = () =>
                        {
                            // currentCardModel is declared inside the loop, so each handler keeps
                            // the model of its own slot.
                            panelViewChanger.SetPanelView(currentCardModel, _nFTSpritesResources);
                            // Equip here runs the card's own Equip, then shows the card's new state.
                            _nFTPanelView.NFTStatsPanel.EquipButton.OnButtonPressed = () =>
                            {
                                cardView.EquipButton.OnButtonPressed?.Invoke();
                                panelViewChanger.SetPanelView(currentCardModel, _nFTSpritesResources);
                            };
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Only slots with a model get a sprite; with a null list, or for slots past its end,
        /// SetImage is not called.
        /// </summary>
        public void SetNFTImages(NFTPageView nFTPage, List<NFTCardModel> cardModels)
        {
            if (cardModels != null)
            {
                for (int i = 0; i < nFTPage.NFTCardViews.Length; i++)
                {
                    NFTCardModel currentCardModel = cardModels.Count > i ? cardModels[i] : null;

                    if (currentCardModel != null)
                    {
                        nFTPage.NFTCardViews[i].SetImage(_nFTSpritesResources.GetSprites(currentCardModel.id.ToString()));
                    }
                }
            }
        }

        public void SetNFTCapitanImages(CaptainPanelView captainPanel, NFTCardModel[] cardModels)
        {
            for (int i = 0; i < captainPanel.NftImages.Length; i++)
            {
                // Array version: entries past the array end and null entries leave that captain
                // image slot untouched.
                NFTCardModel currentCardModel = cardModels.Length > i ? cardModels[i] : null;
                if (currentCardModel != null)
                {
                    captainPanel.SetCaptainNftImage(i, _nFTSpritesResources.GetSprites(currentCardModel.id.ToString()));
                }
            }
        }
    }
}
