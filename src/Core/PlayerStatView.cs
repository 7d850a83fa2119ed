/*
 * Holds the four texts of one player stat row: the base value, the NFT and captain parts, and the
 * total.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;

	public class PlayerStatView : MonoBehaviour
	{
		[SerializeField] private TMP_Text baseStat;
		[SerializeField] private TMP_Text nftStat;
		[SerializeField] private TMP_Text capitanStat;
		[SerializeField] private TMP_Text totalStat;

		public TMP_Text BaseStat => baseStat;
		public TMP_Text NftStat => nftStat;
		public TMP_Text TotalStat => totalStat;
		public TMP_Text CapitanStat => capitanStat;
	}
}
