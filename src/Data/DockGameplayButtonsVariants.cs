/*
 * Enumerates the dock gameplay buttons, numbered 0 to 3 in declaration order.
 */
namespace Data
{
    public enum DockGameplayButtonsVariants
    {
        STASH = 0,
        SHOP = 1,
        BANK = 2,
        HIRE = 3,
    }
}
