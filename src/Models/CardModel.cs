/*
 * Card data: a level, an id and a set of stats.
 */
using UnityEngine;

namespace Models
{
    public class CardModel
    {
        public int level { get; set; }
        public int id { get; set; }
        public NFTStatsModel stats { get; set; }
    }
}
