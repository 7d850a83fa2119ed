/*
 * Holds the date and reward texts of one entry in a reward list.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;
	public class RewardStatView : MonoBehaviour
	{
		[SerializeField] private TMP_Text dateText;
		[SerializeField] private TMP_Text rewardText;

		public TMP_Text DateText => dateText;
		public TMP_Text RewardText => rewardText;
	}
}
