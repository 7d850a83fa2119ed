/*
 * Applies a player stats model; the optional flag, false by default, marks the first application.
 */
namespace Core
{
    public interface IChangePlayerStats
    {
        void Change(Models.PlayerStatsModel playerStatsModel, bool firstTime = false);
    }
}
