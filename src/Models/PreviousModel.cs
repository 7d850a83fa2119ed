/*
 * A serializable leaderboard row with the same four fields, position, user name, ship name and
 * points, through ILeaderStats.
 */
using System;

namespace Models
{
    [Serializable]
    public class PreviousModel : ILeaderStats
    {
        public int pos { get; set; }
        public string username { get; set; }
        public string shipname { get; set; }
        public float points { get; set; }
    }
}
