/*
 * Holds the references of a rewards panel: an array of reward rows, texts for the next reward time
 * and the earnings, a placeholder object and the reward button, all set in the Inspector.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;
	public class RewardsPanelView : MonoBehaviour
	{
		[SerializeField] private RewardStatView[] rewardStats;
		[SerializeField] private TMP_Text nextRewardTimeText;
		[SerializeField] private TMP_Text earnText;
		[SerializeField] private GameObject placeHolderText;
		[SerializeField] private AButtonView rewardButton;

		public RewardStatView[] RewardStats => rewardStats;

		public TMP_Text NextRewardTimeText => nextRewardTimeText;

		public AButtonView RewardButton => rewardButton;
		public TMP_Text EarnText => earnText;
		public GameObject PlaceHolderText => placeHolderText;
	}
}
