/*
 * Enumerates player gameplay buttons; INVENTORY, valued 0, is the only member.
 */
namespace Data
{
    public enum PlayerGameplayButtonsVariants
    {
        INVENTORY = 0,
    }
}
