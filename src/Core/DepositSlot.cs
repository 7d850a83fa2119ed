/*
 * A bank slot view that adds one serialized withdraw button, exposed read-only.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


namespace Core
{
    public class DepositSlot : ABankSlotView
    {
        [SerializeField] private SwitchButton _withdrawBurton;

        public SwitchButton WithdrawButton => _withdrawBurton;
    }
}
