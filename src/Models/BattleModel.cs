/*
 * Battle data: a type string and an integer flee chance.
 */
using Core;

namespace Models
{
    public class BattleModel
    {
        public string type { get; set; }
        public int flee_chance { get; set; }
    }
}
