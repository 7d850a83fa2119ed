/*
 * Leaderboard contract that refreshes its stats and sets up its buttons.
 */
namespace Core
{
    public interface ILeaderBoardChanger
    {
        void RefreshLeaderBoardStats();
        void SetButtons();
    }
}
