/*
 * Enumerates toggle variants MASTER through FINANCE, valued 0 to 4.
 */
namespace Data
{
    public enum ToggleVariants
    {
        MASTER = 0,
        PVP = 1,
        PVE = 2,
        DEATH = 3,
        FINANCE = 4,
    }
}
