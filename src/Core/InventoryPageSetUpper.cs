/*
 * Fills inventory and shop page views from artifact models, taking each artifact's title,
 * description and sprite from ArtifactsInfoStorage by id. On an inventory page, free artifacts
 * take the first slots and blocked artifacts the slots straight after them, and unused slots are
 * hidden. Each slot ends in one of three states: usable (full colour, button on), dimmed (half
 * grey, button off) or blocked (dimmed, with the block image). When the page serves as battle
 * buttons, each slot's button also gets the artifact id and position, and it is enabled only if
 * the artifact may be used in the given zone.
 */
using System.Collections.Generic;
using Data;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class InventoryPageSetUpper
    {
        private ArtifactsInfoStorage _artefactsInfoStorage;

        public InventoryPageSetUpper(ArtifactsInfoStorage artefactsInfoStorage)
        {
            _artefactsInfoStorage = artefactsInfoStorage;
        }

        /// <summary>
        /// Precondition: freeArtifacts.Count + blockedArtifacts.Count must not exceed the page's
        /// slot count. Example with 6 slots, 3 free and 2 blocked: slots 0-2 get the free items,
        /// slots 3-5 are hidden, then slots 3-4 are shown again as blocked and slot 5 stays hidden.
        /// </summary>
        public void SetInventortArtifacts(List<ArtifactModel> freeArtifacts, List<ArtifactModel> blockedArtifacts, InventoryPageView page, int strartPosition, IProvideRequestButtonRealisation provideRequestButtonRealisation = null, bool isButton = false, string gameState = "")
        {
            int id = 0;
            int position = strartPosition;
            SetArtifacts(page, provideRequestButtonRealisation, isButton, gameState, ref id, ref position, freeArtifacts);
            // Hiding runs before the blocked pass, which reactivates the slots it fills, so only
            // the slots beyond both groups end up hidden.
            for (int i = freeArtifacts.Count; i < page.InventorySlotViews.Length; i++)
            {
                page.InventorySlotViews[i].gameObject.SetActive(false);
            }
            SetArtifacts(page, provideRequestButtonRealisation, isButton, gameState, ref id, ref position, blockedArtifacts, freeArtifacts.Count, true);
        }

        /// <summary>
        /// artifactPosition is the first slot to fill and advances once per artifact; id carries
        /// the resolved info key for the artifact being set.
        /// </summary>
        private void SetArtifacts(InventoryPageView page, IProvideRequestButtonRealisation provideRequestButtonRealisation, bool isButton, string gameState, ref int id, ref int position, List<ArtifactModel> artifacts, int artifactPosition = 0, bool blocked = false)
        {
            for (int i = 0; i < artifacts.Count; i++)
            {
                id = artifacts[i].id;
                page.InventorySlotViews[artifactPosition].gameObject.SetActive(true);
                // Ids missing from the info storage fall back to the entry under id 0, and that
                // fallback id is also what the battle button receives below.
                if (!_artefactsInfoStorage.ArtefictsInfo.ContainsKey(id))
                {
                    id = 0;
                }
                SetUpInfoPanelView(page, id, artifactPosition);
                // The count badge is shown only for stacks above one, and its text is written only
                // then.
                page.InventorySlotViews[artifactPosition].AmountView.AmountObject.SetActive(artifacts[i].count > 1);
                if (artifacts[i].count > 1)
                {
                    page.InventorySlotViews[artifactPosition].AmountView.AmountText.text = artifacts[i].count.ToString();
                }
                page.InventorySlotViews[artifactPosition].Active = true;

                //if blocked by affects
                if (blocked)
                {
                    SetUnactiveArtifact(page, artifactPosition);
                    page.InventorySlotViews[artifactPosition].BlockImage.SetActive(true);
                }
                else
                {
                    // Slots without an activation button only get their colour and block image
                    // reset.
                    if (page.InventorySlotViews[artifactPosition].ActivationButton != null)
                    {
                        page.InventorySlotViews[artifactPosition].ActivationButton.SwitchInteraction(true);
                        page.InventorySlotViews[artifactPosition].ActivationButton.Highlight = true;
                    }
                    page.InventorySlotViews[artifactPosition].ArtifactImage.color = new Color(1f, 1f, 1f, 1f);
                    page.InventorySlotViews[artifactPosition].BlockImage.SetActive(false);

                }
                //if buttonForBattle
                if (isButton)
                {
                    // In battle-button mode ActivationButton is used without a null check, so
                    // every slot on such a page needs one.
                    page.InventorySlotViews[artifactPosition].ActivationButton.Id = id;
                    page.InventorySlotViews[artifactPosition].ActivationButton.Position = artifacts[i].pos;
                    // The block image is cleared and then set again for blocked items, so the
                    // battle branch leaves the same blocked look as the pass above.
                    page.InventorySlotViews[artifactPosition].BlockImage.SetActive(false);
                    //if blocked by affects
                    if (blocked)
                    {
                        SetUnactiveArtifact(page, artifactPosition);
                        page.InventorySlotViews[artifactPosition].BlockImage.SetActive(true);
                    }
                    else
                    {
                        // An unblocked artifact is usable only when its info lists the current
                        // zone in UseZones; only then is the button bound to the request provider.
                        if (_artefactsInfoStorage.ArtefictsInfo[id].UseZones.Contains(gameState))
                        {
                            page.InventorySlotViews[artifactPosition].ActivationButton.SetButton(provideRequestButtonRealisation);
                            page.InventorySlotViews[artifactPosition].ActivationButton.SwitchInteraction(true);
                            page.InventorySlotViews[artifactPosition].ActivationButton.Highlight = true;
                            page.InventorySlotViews[artifactPosition].ArtifactImage.color = new Color(1f, 1f, 1f, 1f);
                        }
                        else
                        {
                            SetUnactiveArtifact(page, artifactPosition);
                            // Appending does not pile up over repeated setups, because
                            // SetUpInfoPanelView rewrote the title earlier in this iteration.
                            page.InventorySlotViews[artifactPosition].ArtifactNameText.text += "\n<color=#802323>(can't be used in this zone)</color>";
                        }
                    }
                }
                position++;
                artifactPosition++;
            }
        }

        /// <summary>
        /// Writes the title, description and sprite from the info entry; the optional info image
        /// shows the same sprite when present. The id must exist in the storage.
        /// </summary>
        private void SetUpInfoPanelView(InventoryPageView page, int id, int artifactPosition)
        {
            page.InventorySlotViews[artifactPosition].ArtifactNameText.text = _artefactsInfoStorage.ArtefictsInfo[id].Title;
            page.InventorySlotViews[artifactPosition].DescriptionText.text = _artefactsInfoStorage.ArtefictsInfo[id].Description;
            page.InventorySlotViews[artifactPosition].ArtifactImage.sprite = _artefactsInfoStorage.ArtefictsInfo[id].Sprite;
            if (page.InventorySlotViews[artifactPosition].ArtifactInfoImage != null)
            {
                page.InventorySlotViews[artifactPosition].ArtifactInfoImage.sprite = _artefactsInfoStorage.ArtefictsInfo[id].Sprite;
            }
        }

        /// <summary>
        /// Dims the artifact to half grey and, if the slot has a button, turns off its highlight
        /// and interaction; the block image is left to the caller.
        /// </summary>
        private static void SetUnactiveArtifact(InventoryPageView page, int artifactPosition)
        {
            if (page.InventorySlotViews[artifactPosition].ActivationButton != null)
            {
                page.InventorySlotViews[artifactPosition].ActivationButton.Highlight = false;
                page.InventorySlotViews[artifactPosition].ActivationButton.SwitchInteraction(false);
            }
            page.InventorySlotViews[artifactPosition].ArtifactImage.color = new Color(.5f, .5f, .5f, 1f);
        }

        private void SetArtifactsActivity(InventoryPageView page, List<ArtifactModel> artifacts, int artifactPosition = 0)
        {
            for (int i = 0; i < artifacts.Count; i++)
            {
                int artifactId = artifacts[i].id;
                SetUnactiveArtifact(page, artifactPosition);
            }
        }

        /// <summary>
        /// Unlike the inventory path there is no fallback id, so every id must be in the info
        /// storage, and the array may not be longer than the page's views. Example: 2 artifacts on
        /// a 4-view page fill views 0-1 and hide views 2-3.
        /// </summary>
        public void SetShopArtifacts(ArtifactModel[] artifacts, ShopArtifactsPage page)
        {
            int artifactId = 0;
            for (int i = 0; i < artifacts.Length; i++)
            {
                artifactId = artifacts[i].id;
                page.ShopArtifactViews[i].gameObject.SetActive(true);
                page.ShopArtifactViews[i].ArtifactImage.sprite = _artefactsInfoStorage.ArtefictsInfo[artifactId].Sprite;
                page.ShopArtifactViews[i].HeaderText.text = _artefactsInfoStorage.ArtefictsInfo[artifactId].Title;
                page.ShopArtifactViews[i].CostText.text = artifacts[i].cost.ToString();
                // The view keeps the info entry itself, not just the texts taken from it.
                page.ShopArtifactViews[i].ArtifactInfo = _artefactsInfoStorage.ArtefictsInfo[artifactId];
            }
            for (int i = artifacts.Length; i < page.ShopArtifactViews.Length; i++)
            {
                page.ShopArtifactViews[i].gameObject.SetActive(false);
            }
        }
    }
}
