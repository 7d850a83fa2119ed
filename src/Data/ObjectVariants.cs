/*
 * Enumerates object variants: player ship 0, dock 1, enemy 2.
 */
namespace Data
{
    public enum ObjectVariants
    {
        PLAYER_SHIP = 0,
        DOCK = 1,
        ENEMY = 2,
    }
}
