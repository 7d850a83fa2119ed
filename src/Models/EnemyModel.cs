/*
 * Enemy data. Some stats are integers, but hp, def and their maxima are strings, so any arithmetic
 * on them needs parsing first.
 */
using UnityEngine;

namespace Models
{
    public class EnemyModel
    {
        public int spd { get; set; }
        public int man { get; set; }
        public int atk { get; set; }
        public int acc { get; set; }
        public int skin { get; set; }
        public int level { get; set; }
        public string hp { get; set; }
        public string max_hp { get; set; }
        public string def { get; set; }
        public string max_def { get; set; }
        public string title { get; set; }
        public string name { get; set; }
    }
}
