/*
 * A leaderboard row with a current flag added. shipname reads --- until a value is assigned.
 */
using System;

namespace Models
{
    [Serializable]
    public class TopModel : ILeaderStats
    {
        private string _shipname = "---";
        public int pos { get; set; }
        public string username { get; set; }
        public string shipname { get => _shipname; set => _shipname = value; }
        public float points { get; set; }
        public bool current { get; set; }
    }
}
