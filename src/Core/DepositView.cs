/*
 * Bundles what one deposit option needs: its variant, a toggle, a slot prefab with the parent
 * transform for its instances, a no-transactions placeholder and a create button.
 */
using UnityEngine;
using Models;
using UnityEngine.UI;

namespace Core
{
    public class DepositView : MonoBehaviour
    {
        [SerializeField] private DepositVariants _depositVariant;
        [SerializeField] private Toggle _depositToggle;
        [SerializeField] private DepositSlot _depositSlotPrefab;
        [SerializeField] private Transform _slotsRoot;
        [SerializeField] private GameObject _noTransactions;
        [SerializeField] private SwitchButton _createDepositButton;

        public Toggle DepositToggle => _depositToggle;
        public DepositSlot DepositSlotPrefab => _depositSlotPrefab;
        public Transform SlotsRoot => _slotsRoot;
        public GameObject NoTransactions => _noTransactions;
        public DepositVariants DepositVariant => _depositVariant;
        public SwitchButton CreateDepositButton => _createDepositButton;

        /// <summary>
        /// Public and writable, unlike the read-only properties above, so code outside the view can
        /// store the slots it creates here.
        /// </summary>
        public DepositSlot[] DepositSlots;
    }
}
