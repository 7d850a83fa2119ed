/*
 * Wraps the array of RewardModel payments.
 */
namespace Models
{
    public class RewardsModel
    {
        public RewardModel[] payments { get; set; }
    }
}
