/*
 * One leaderboard entry with a position, names and points, exposed through ILeaderStats.
 */
using UnityEngine;

namespace Models
{
    public class CurrentModel : ILeaderStats
    {
        public int pos { get; set; }
        public string username { get; set; }
        public string shipname { get; set; }
        public float points { get; set; }
    }
}
