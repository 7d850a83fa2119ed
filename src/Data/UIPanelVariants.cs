/*
 * Enumerates UI panel variants with explicit values 0 to 23, one per panel.
 */
namespace Data
{
    public enum UIPanelVariants
    {
        CONSOLE_LOG = 0,
        HUD = 1,
        TIMER = 2,
        Enemy_HUD = 3,
        FULL_SCREEN = 4,
        SERVER_DEBUGGER = 5,
        LOGIN = 6,
        ENEMY_STATS = 7,
        DIRECTTION = 8,
        INVENTORY = 9,
        NEXT_TURN = 10,
        REWARD = 11,
        NFT_TIP = 12,
        STASH = 13,
        DIARY = 14,
        BANK = 15,
        /// <summary>
        /// TUTORIAL and TUTORIALS are separate members with distinct values, 16 and 17.
        /// </summary>
        TUTORIAL = 16,
        TUTORIALS = 17,
        REPORT = 18,
        SETTINGS = 19,
        HIRE = 20,
        RETIRE = 21,
        NEW_HIRE = 22,
        NO_DOUBLOONS = 23,
    }
}
