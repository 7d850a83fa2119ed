/*
 * A serializable leaderboard row holding position, user name, ship name and points, exposed
 * through ILeaderStats.
 */
using System;

namespace Models
{
    [Serializable]
    public class NextModel : ILeaderStats
    {
        public int pos { get; set; }
        public string username { get; set; }
        public string shipname { get; set; }
        public float points { get; set; }
    }
}
