/*
 * One payment entry: the datetime kept as a string, plus integer trophu and golds.
 */
namespace Models
{
    public class RewardModel
    {
        public string datetime { get; set; }
        public int trophu { get; set; }
        public int golds { get; set; }
    }
}
