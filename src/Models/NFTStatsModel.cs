/*
 * Six integer stats of a card, all starting at zero until assigned.
 */
using UnityEngine;

namespace Models
{
    public class NFTStatsModel
    {
        public int hp { get; set; }
        public int def { get; set; }
        public int atk { get; set; }
        public int acc { get; set; }
        public int man { get; set; }
        public int spd { get; set; }
    }
}
