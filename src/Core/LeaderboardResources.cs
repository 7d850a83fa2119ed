/*
 * Exposes a leaderboard panel, its stat text views and the toggles read from the assigned
 * ButtonsPageView.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class LeaderboardResources : MonoBehaviour
    {
        [SerializeField] private ButtonsPageView buttonsPageViews;
        [SerializeField] private GameObject _leaderboardPanel;

        /// <summary>
        /// Reads Toggles on each access, so buttonsPageViews must be assigned before this property
        /// is used.
        /// </summary>
        public Toggle[] ButtonsPageViews => buttonsPageViews.Toggles;
        public GameObject LeaderboardPanel => _leaderboardPanel;

        public TextStatsView[] TextStatsViews;
    }
}
