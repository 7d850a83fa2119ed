/*
 * Wires every card in the NFT stash panel to request that card as the stash NFT, but only when the
 * check on artifact slots passes. Slot counts and the used count are read once in Setup and
 * captured by all handlers, so they are not refreshed between presses. A refused press fades in
 * the alert text of the panel given to the constructor and shakes the card's frame.
 */
using System.Collections.Generic;
using Core.Controllers;
using Models;
using Unity.VectorGraphics;
using UnityEngine;

namespace Core.Controllers
{
    /// <summary>
    /// Настраивает передачу комманду для стэша
    /// </summary>
    public class NFTStashButtonsSetupper
    {
        /// <summary>
        /// Слой панели nft
        /// </summary>
        private readonly NFTPanelView _nFTPanelView;
        /// <summary>
        /// Класс с набором анимации для контроля отображения некоторых объектах в панеле
        /// </summary>
        UIAnimator _animator = new UIAnimator();

        public NFTStashButtonsSetupper(NFTPanelView nFTPanelView)
        {
            _nFTPanelView = nFTPanelView;
        }

        public void Setup(NFTPanelView NFTStashPanel, StashArtifactsModel artifacts, Dictionary<string, NFTSlotsModel> levels)
        {
            // A value that does not parse leaves the count at 0.
            _ = int.TryParse(artifacts.af_slots, out int slotsAmount);
            _ = int.TryParse(artifacts.nft_slots, out int nftSlotsAmount);
            var usedSlot = artifacts.artifacts.free != null ? artifacts.artifacts.free.Count : 0;
            string equipedId = "";

            for (int page = 0; page < NFTStashPanel.NFTPageViews.Count; page++)
            {
                for (int card = 0; card < NFTStashPanel.NFTPageViews[page].NFTCardViews.Length; card++)
                {
                    var currentCard = NFTStashPanel.NFTPageViews[page].NFTCardViews[card];
                    var currentframeImage = NFTStashPanel.NFTPageViews[page].NFTCardViews[card].FrameImage;
                    var position = currentframeImage.transform.position;

                    currentCard.EquipButton.OnButtonPressed = null;
                    currentCard.EquipButton.OnButtonPressed += () =>
                    {
                        // Compares the used slots with af_slots minus nft_slots, plus this card's
                        // level stash_slots unless the card's id equals nft_id; e.g. 10 and 4
                        // slots with 8 used and stash_slots 3 gives 8 <= 9 and passes, while the
                        // current card gives 8 <= 6 and is refused. The card's level as a string
                        // must be a key in levels.
                        if (usedSlot <= slotsAmount - nftSlotsAmount + (artifacts.nft_id == currentCard.NftCardModel.id.ToString() ? 0 : levels[currentCard.NftCardModel.lv.ToString()].stash_slots))
                        {
                            if (currentCard.NftCardModel.on == NFTConstants.ACTIVE_NULL)
                            {
                                equipedId = currentCard.NftCardModel.id.ToString();
                            }
                            else
                            {
                                equipedId = "";
                            }
                            NFTStashPanel.gameObject.SetActive(false);
                            Debug.Log("equied " + equipedId);

                            JSCommandSender.SendCommand($"NFT SET STASH {equipedId}", true);
                        }
                        else
                        {
                            _animator.CanvasGroupFadeAnimation(_nFTPanelView.AlertText, 1, 2);

                            _animator.ShakeAnimation(currentframeImage, false, 0.25f);
                        }
                    };

                }

            }
        }
    }
}
