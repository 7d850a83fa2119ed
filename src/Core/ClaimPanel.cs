/*
 * Collects the claim panel's parts behind read-only properties: the reward slot prefab and the
 * transform meant to hold reward slots, the NFT grade, tax and day texts, the NFT image, a text
 * for the no-transaction case, and the exchange panel with its confirm panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class ClaimPanel : MonoBehaviour
    {
        /// <summary>
        /// The slot prefab and RewardsParent are exposed as a pair; the panel itself creates no
        /// slots.
        /// </summary>
        [SerializeField] private RewardSlot rewardSlotPrefab;
        [SerializeField] private Transform rewardsParent;
        [SerializeField] private TMP_Text nftGradeText;
        [SerializeField] private TMP_Text baseTaxText;
        [SerializeField] private TMP_Text minimumTaxText;
        [SerializeField] private TMP_Text daysToMinTaxText;
        /// <summary>
        /// The no-transaction text is kept apart from the tax texts, so a caller can show or hide
        /// it on its own.
        /// </summary>
        [SerializeField] private TMP_Text noTransactionText;
        [SerializeField] private Image nftImage;
        [SerializeField] private ExchanePanelView exchanePanel;
        [SerializeField] private ExchaneConfirmPanelView exchaneResultPanel;

        public RewardSlot RewardSlotPrefab => rewardSlotPrefab;
        public TMP_Text NftGradeText => nftGradeText;
        public TMP_Text BaseTaxText => baseTaxText;
        public TMP_Text MinimumTaxText => minimumTaxText;
        public TMP_Text DaysToMinTaxText => daysToMinTaxText;
        public Image NftImage => nftImage;
        public TMP_Text NoTransactionText => noTransactionText;
        public ExchanePanelView ExchanePanel => exchanePanel;
        public ExchaneConfirmPanelView ExchaneResultPanel => exchaneResultPanel;
        public Transform RewardsParent => rewardsParent;
    }
}
