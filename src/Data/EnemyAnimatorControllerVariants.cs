/*
 * Enumerates enemy animator controller variants, with DEFAULT at 0.
 */
namespace Data
{
    public enum EnemyAnimatorControllerVariants
    {
        DEFAULT = 0,

        /// <summary>
        /// Each skin value is its suffix plus one, so SKIN_0 is 1 and SKIN_11 is 12.
        /// </summary>
        SKIN_0 = 1,
        SKIN_1 = 2,
        SKIN_2 = 3,
        SKIN_3 = 4,
        SKIN_4 = 5,
        SKIN_5 = 6,
        SKIN_6 = 7,
        SKIN_7 = 8,
        SKIN_8 = 9,
        SKIN_9 = 10,
        SKIN_10 = 11,
        SKIN_11 = 12
    }
}
