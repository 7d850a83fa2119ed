/*
 * Gathers the captain panel's texts, stat views and images behind read-only properties so other
 * code can fill them in. The four stat properties unwrap each OneStatView to its StatText, so
 * callers write the number straight into that stat's label. The NFT images can be read as an array
 * or set one at a time by index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class CaptainPanelView : MonoBehaviour
    {
        [SerializeField] private TMP_Text equipedAmountText;
        [SerializeField] private TMP_Text captainNameText;
        [SerializeField] private TMP_Text birthdayText;
        [SerializeField] private TMP_Text _retireCountText;
        [SerializeField] private OneStatView accuracyStat;
        [SerializeField] private OneStatView attackStat;
        [SerializeField] private OneStatView mobilityStat;
        [SerializeField] private OneStatView maxAgeStat;
        [SerializeField] private Image captianImage;
        [SerializeField] private Image[] _nftImages;

        public Image CaptainImage => captianImage;
        /// <summary>
        /// Each stat property returns the inner text of its OneStatView rather than the view
        /// itself.
        /// </summary>
        public TMP_Text MaxAgeStat => maxAgeStat.StatText;
        public TMP_Text MobilityStat => mobilityStat.StatText;
        public TMP_Text AttackStat => attackStat.StatText;
        public TMP_Text AccuracyStat => accuracyStat.StatText;
        public TMP_Text CaptainNameText => captainNameText;
        public TMP_Text EquipedAmountText => equipedAmountText;
        public TMP_Text BirthdayText => birthdayText;
        public TMP_Text RetireCountText => _retireCountText;
        public Image[] NftImages => _nftImages;

        /// <summary>
        /// nftNumber indexes _nftImages directly, so it must lie between 0 and NftImages.Length -
        /// 1; with three images, 0 to 2 work and 3 throws IndexOutOfRangeException.
        /// </summary>
        public void SetCaptainNftImage(int nftNumber, Sprite sprite) =>
            _nftImages[nftNumber].sprite = sprite;
    }
}
