/*
 * Exposes an amount display's container object and its text, so callers can toggle the container
 * and set the amount.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class AmountView : MonoBehaviour
    {
        public GameObject AmountObject
        {
            get { return _amountObject; }
        }

        public TMP_Text AmountText
        {
            get { return _amountText; }
        }
        
        [SerializeField] private GameObject _amountObject;
        [SerializeField] private TMP_Text _amountText;
    }
}
