/*
 * A PanelView that adds a no-artifacts text object and a list of inventory pages, empty at start,
 * that code can add to through the property.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class InventoryView : PanelView
    {
        [SerializeField] private GameObject noArtifactsText;
        private List<InventoryPageView> _inventoryPageViews = new List<InventoryPageView>();

        public List<InventoryPageView> InventoryPageViews => _inventoryPageViews;
        public GameObject NoArtifactsText => noArtifactsText;
    }
}
