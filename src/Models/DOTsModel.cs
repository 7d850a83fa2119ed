/*
 * Two integer-to-integer maps, one for the player and one for the enemy.
 */
using System.Collections.Generic;
using Core;

namespace Models
{
    public class DOTsModel
    {
        public Dictionary<int, int> player_dots { get; set; }
        public Dictionary<int, int> enemy_dots { get; set;}
    }
}
