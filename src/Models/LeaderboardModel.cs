/*
 * Leaderboard data: an array of top entries plus the current, previous and next entries.
 */
using UnityEngine;

namespace Models
{
    public class LeaderboardModel
    {
        public TopModel [] top { get; set; }
        public TopModel current { get; set; }
        public TopModel prev { get; set; }
        public TopModel next { get; set; }
    }
}
