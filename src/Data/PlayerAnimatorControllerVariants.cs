/*
 * Enumerates player animator skins; each value equals its suffix, and there is no DEFAULT member.
 */
namespace Data
{
    public enum PlayerAnimatorControllerVariants
    {
        SKIN_0 = 0,
        SKIN_1 = 1,
        SKIN_2 = 2,
        SKIN_3 = 3,
        SKIN_4 = 4,
        SKIN_5 = 5,
        SKIN_6 = 6,
        SKIN_7 = 7,
        SKIN_8 = 8,
        SKIN_9 = 9,
        SKIN_10 = 10,
        SKIN_11 = 11
    }
}
