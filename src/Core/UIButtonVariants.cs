/*
 * Eight UI button kinds, numbered implicitly from zero in declaration order.
 */
namespace Core
{
    public enum UIButtonVariants
    {
        LEADERBOARD,
        STATS,
        SETTINGS,
        DOCKYARD,
        CANCLE_COMMAND,
        DIARY,
        TUTORIAL,
        REPORT
    }
}
