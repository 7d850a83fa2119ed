/*
 * Holds the inspector references of a rewards panel: a slot prefab and a parent transform, text
 * fields for NFT grade, tax figures and piastrs, an object for the no-transactions case, an apply
 * button and an NFT image. All of them are exposed as read-only properties. RewardSlots is the
 * only member that any caller can write.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class AllRewardsView : MonoBehaviour
    {
        /// <summary>
        /// Prefab of the bank slot type used for reward rows; _rewardsParent is the transform
        /// exposed alongside it.
        /// </summary>
        [SerializeField] private BankCombineSlot _rewardSlotPrefab;
        [SerializeField] private Transform _rewardsParent;
        [SerializeField] private TMP_Text _nftGradeText;
        [SerializeField] private TMP_Text _baseTaxText;
        [SerializeField] private TMP_Text _minimumTaxText;
        [SerializeField] private TMP_Text _daysToMinTaxText;
        [SerializeField] private TMP_Text _piastrsAmount;
        
        [SerializeField] private GameObject _noTransactionText;
        
        [SerializeField] private ButtonView _applyButton;
        [SerializeField] private Image _nftImage;
        
        public TMP_Text NftGradeText
        {
            get { return _nftGradeText; }
        }

        public TMP_Text BaseTaxText
        {
            get { return _baseTaxText; }
        }

        public TMP_Text MinimumTaxText
        {
            get { return _minimumTaxText; }
        }

        public TMP_Text DaysToMinTaxText
        {
            get { return _daysToMinTaxText; }
        }

        public BankCombineSlot RewardSlotPrefab
        {
            get { return _rewardSlotPrefab; }
        }

        public Transform RewardsParent
        {
            get { return _rewardsParent; }
        }

        public GameObject NoTransactionText
        {
            get { return _noTransactionText; }
        }

        public Image NftImage
        {
            get { return _nftImage; }
        }

        public TMP_Text PiastrsAmount
        {
            get { return _piastrsAmount; }
        }

        public ButtonView ApplyButton
        {
            get { return _applyButton; }
        }
        
        /// <summary>
        /// Unlike the other members, this is a plain public field with no property around it;
        /// nothing in this class sizes or fills it.
        /// </summary>
        public BankCombineSlot[] RewardSlots;
    }
}
