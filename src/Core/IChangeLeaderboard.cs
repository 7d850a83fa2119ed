/*
 * Leaderboard contract with one parameterless call that fills in its text values.
 */
namespace Core
{
    public interface IChangeLeaderboard
    {
        void SetTextsValues();
    }
}
