/*
 * Exposes the combine panel's texts for piastres, tax and days, along with its combine switch
 * button, so other code can fill them in and control the button.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class CombineApplyView : MonoBehaviour
    {
        [SerializeField] private TMP_Text _piastrsAmount;
        [SerializeField] private TMP_Text _taxAmount;
        [SerializeField] private TMP_Text _daysAmount;
        [SerializeField] private SwitchButton _combineButton;

        public TMP_Text PiastrsAmount => _piastrsAmount;
        public TMP_Text TaxAmount => _taxAmount;
        public TMP_Text DaysAmount => _daysAmount;
        public SwitchButton CombineButton => _combineButton;
    }
}
