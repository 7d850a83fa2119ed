/*
 * Exposes the four text fields of a bank slot row, set in the inspector, as read-only properties.
 * Controllers can then write a slot's date, piastrs amount, day count and tax without holding the
 * references themselves.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class ABankSlotView : MonoBehaviour
    {
        [SerializeField] private TMP_Text dateText;          
        [SerializeField] private TMP_Text piastrsText;      
        [SerializeField] private TMP_Text daysText; 
        [SerializeField] private TMP_Text taxText; 
        
        public TMP_Text DateText
        {
            get { return dateText; }
        }

        public TMP_Text PiastrsText
        {
            get { return piastrsText; }
        }

        public TMP_Text DaysText
        {
            get { return daysText; }
        }

        public TMP_Text TaxText
        {
            get { return taxText; }
        }
    }
}
