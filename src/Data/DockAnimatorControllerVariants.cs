/*
 * Enumerates dock animator controller variants; DEFAULT is 0 and the ports run 1 to 5.
 */
namespace Data
{
    public enum DockAnimatorControllerVariants
    {
        DEFAULT = 0,

        portTortuga = 1,
        portTree = 2,
        portTitan = 3,
        portClock = 4,
        portEgg = 5
    }
}
