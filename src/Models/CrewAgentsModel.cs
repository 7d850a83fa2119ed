/*
 * Data for a crew agent: stats, hire and reroll costs, and a reroll cooldown given as separate
 * parts in CrewMemberCooldownModel.
 */
using UnityEngine;

namespace Models
{
    public class CrewAgentsModel
    {
        public int acc { get; set; }
        public int atk { get; set; }
        public int def { get; set; }
        public int hire_cost { get; set; }
        public int hp { get; set; }
        public int id { get; set; }
        public int man { get; set; }
        public int spd { get; set; }
        public int e { get; set; }
        public int cost_reroll { get; set; }
        public int max_e { get; set; }
        public string img { get; set; }
        public string name { get; set; }
        public CrewMemberCooldownModel cd_reroll { get; set; }
    }

    /// <summary>
    /// Holds one duration as three separate integers, d, h and m; nothing here combines them into a
    /// single time span.
    /// </summary>
    public class CrewMemberCooldownModel
    {
        public int d { get; set; }
        public int h { get; set; }
        public int m { get; set; }
    }
}
