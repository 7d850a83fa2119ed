/*
 * Prepares the artifacts panel of an inventory view. It flattens an artifact variants model into
 * one array, free items first and blocked ones after, then sizes the page set, the slot counter
 * and the swipe buttons. Filling the pages is handed to InventoryPanelSetUpper. Each method builds
 * its own InventoryPanelSetUpper over the given view, so no paging state is kept between calls,
 * and SetUpArtifactsPanel creates the page views that SetUpPages later fills.
 */
using System.Collections.Generic;
using UnityEngine;
using Models;

namespace Core
{
    public class ArtifactsPanelSetUpper
    {
        int _pagesAmount;

        /// <summary>
        /// Copies the list element by element into a new array of the same length; an empty list
        /// gives an empty array.
        /// </summary>
        public ArtifactModel[] ListToArray(List<ArtifactModel> artifacts)
        {
            ArtifactModel[] result = new ArtifactModel[artifacts.Count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = artifacts[i];
            }
            return result;
        }

        /// <summary>
        /// Free artifacts keep their order and come first, and blocked ones follow. Every blocked
        /// model is marked Blocked = true in place, so the caller's objects change too; the later
        /// page split reads that flag to sort each page.
        /// </summary>
        public ArtifactModel[] GetAllArtifacts(ArtifactVariantsModel artifacts)
        {
            List<ArtifactModel> result = new List<ArtifactModel>();
            for (int i = 0; i < artifacts.free.Count; i++)
            {
                result.Add(artifacts.free[i]);
            }
            for (int i = 0; i < artifacts.block.Count; i++)
            {
                artifacts.block[i].Blocked = true;
                result.Add(artifacts.block[i]);
            }
            return ListToArray(result);
        }

        public void SetUpArtifactsPanel(int artifactsAmount, InventoryView inventoryView, int af_slots, int pageArtifactsAmount)
        {
            inventoryView.NoArtifactsText.SetActive(artifactsAmount == 0);
            InventoryPanelSetUpper panelSetUpper = new InventoryPanelSetUpper(inventoryView);
            // Ceiling division, done by comparing the float quotient with the integer one: 8
            // artifacts at 4 per page give 2.0 == 2, so 2 pages; 10 at 4 give 2.5 != 2, so 3
            // pages.
            int pages = (artifactsAmount / (float)pageArtifactsAmount) == artifactsAmount / pageArtifactsAmount ? artifactsAmount / pageArtifactsAmount : artifactsAmount / pageArtifactsAmount + 1;
            // With no artifacts there is still one page to show, next to the no-artifacts text
            // enabled above.
            pages = pages == 0 ? 1 : pages;
            panelSetUpper.CreatePages(pages);
            panelSetUpper.SetUpAmountText(af_slots, artifactsAmount);
            // Both swipe buttons use the same setup instance whose CreatePages call set the
            // current page, so swiping starts from the page that is shown.
            panelSetUpper.SetSwipeButton(inventoryView.SwipeRightButton, pages, true);
            panelSetUpper.SetSwipeButton(inventoryView.SwipeLeftButton, pages, false);
        }

        public void SetUpAmountText(InventoryView inventoryView, int af_slots, int artifactsAmount)
        {
            InventoryPanelSetUpper panelSetUpper = new InventoryPanelSetUpper(inventoryView);
            panelSetUpper.SetUpAmountText(af_slots, artifactsAmount);
        }

        /// <summary>
        /// artifactsAmount is passed on as the per-page slot count that
        /// InventoryPanelSetUpper.SetUpPages uses to split the array into pages.
        /// </summary>
        public void SetUpPages(ArtifactModel[] artifactModels, InventoryView inventoryView, int artifactsAmount, Data.ArtifactsInfoStorage artefactsInfoStorage, IProvideRequestButtonRealisation provideRequestButtonRealisation = null, bool isButton = false, string gameZone = "")
        {
            InventoryPanelSetUpper panelSetUpper = new InventoryPanelSetUpper(inventoryView);
            panelSetUpper.SetUpPages(artifactsAmount, artifactModels, artefactsInfoStorage, provideRequestButtonRealisation, isButton, gameZone);
        }
    }
}
