/*
 * Enumerates window panel variants, numbered 0 to 3 in declaration order.
 */
namespace Data
{
    public enum UIWindowPanelVariants
    {
        LEADERBOARD = 0,
        PLAYER_PROFILE = 1,
        SHOP = 2,
        DOCKYARD = 3,
    }
}
