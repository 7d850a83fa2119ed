/*
 * An inventory page that holds its slot views and raises OnPageEnabled each time its object
 * becomes enabled.
 */
using System;
using UnityEngine;

namespace Core
{
    public class InventoryPageView : MonoBehaviour, IPageView
    {
        [SerializeField] private InventorySlotView[] inventorySlotViews;

        public InventorySlotView[] InventorySlotViews => inventorySlotViews;
        public Action OnPageEnabled;

        public GameObject PageGameObject => gameObject;

        /// <summary>
        /// Returns a new empty array on each read.
        /// </summary>
        public ICardView[] CardViews => new ICardView[0];

        private void OnEnable()
        {
            OnPageEnabled?.Invoke();
        }
    }
}
