/*
 * Bank slot row extended with an add button, a selection marker object and a selected flag. The
 * flag is runtime state only, not serialized, and stays false until a caller sets it.
 */
using UnityEngine;

namespace Core
{
    public class BankCombineSlot : ABankSlotView
    {
        public TMPTextButtonView AddButton
        {
            get { return _addButton; }
        }

        public GameObject SelectObject
        {
            get { return _selectObject; }
        }

        public bool SlotSelected
        {
            get { return _slotSelected; }
            set { _slotSelected = value; }
        }
        
        [SerializeField] private GameObject _selectObject;
        [SerializeField] private TMPTextButtonView _addButton;
        private bool _slotSelected;
    }
}
