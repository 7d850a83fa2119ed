/*
 * Enumerates the two enemy gameplay buttons, ENEMY_STATS as 0 and INVENTORY as 1.
 */
namespace Data
{
    public enum EnemyGameplayButtonsVariants
    {
        ENEMY_STATS = 0,
        INVENTORY = 1,
    }
}
