/*
 * Enumerates deposit variants without explicit values, so FAST, MIDDLE and LONG are 0, 1 and 2.
 */
namespace Models
{
    public enum DepositVariants
    {
        FAST,
        MIDDLE,
        LONG
    }
}
