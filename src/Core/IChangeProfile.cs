/*
 * Profile screen contract: it fills stats from a captain model and a player stats model, sets the
 * player name, shows NFT stats as integers and captain stats as floats, and shows a repair cost
 * taken from player stats.
 */
using Models;

namespace Core
{
    public interface IChangeProfile
    {
        void SetProfileStats(CaptainModel capitanModel, PlayerStatsModel playerStatsModel);
        void SetPlayerName(string name);
        void ChangeNFTStats(int hp, int def, int power, int spd, int mob, int atk, int acc);
        void ChangeCapitanStats(float mob, float atk, float acc, float power);
        void SetRepairCost(PlayerStatsModel playerStatsModel);
    }
}
