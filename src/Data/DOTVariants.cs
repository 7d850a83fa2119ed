/*
 * Enumerates DOT variants; FIRE, with value 0, is the only member.
 */
namespace Data
{
    public enum DOTVariants
    {
        FIRE = 0,
    }
}
