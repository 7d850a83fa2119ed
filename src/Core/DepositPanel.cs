/*
 * Holds the scene references for a deposit panel: four text fields, an image and three DepositView
 * instances, each exposed through a read-only property. It has no behavior of its own; other code
 * reads these properties to fill in and wire up the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Core
{
    public class DepositPanel : MonoBehaviour
    {
        [SerializeField] private TMP_Text _nftBonusText;
        [SerializeField] private TMP_Text _baseTax;
        [SerializeField] private TMP_Text _minTax;
        [SerializeField] private TMP_Text _daysToMinTax;
        [SerializeField] private Image _nftImage;
        [SerializeField] private DepositView _fastDeposit;
        [SerializeField] private DepositView _middleDeposit;
        [SerializeField] private DepositView _longDeposit;

        public TMP_Text NftBonusText => _nftBonusText;
        public TMP_Text BaseTax => _baseTax;
        public TMP_Text MinTax => _minTax;
        public TMP_Text DaysToMinTax => _daysToMinTax;
        public Image NftImage => _nftImage;
        public DepositView FastDeposit => _fastDeposit;
        public DepositView MiddleDeposit => _middleDeposit;
        public DepositView LongDeposit => _longDeposit;
    }
}
