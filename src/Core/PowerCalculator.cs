/*
 * Weighted stat sum; for example, hp 100, def 10, attack 20, acc 5, man 5 and speed 10 give
 * 30+3+30+6+6+3 = 78.
 */
namespace Core
{
    public static class PowerCalculator
    {
        public static float GetPower(int hp, int def, int attack, int acc, int man, int speed)
        {
            return hp * 0.3f + def * 0.3f + attack * 1.5f + acc * 1.2f + man * 1.2f + speed * 0.3f;
        }
    }
}
