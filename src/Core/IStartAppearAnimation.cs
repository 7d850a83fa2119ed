/*
 * Starts appear or depart animations, each taking an optional callback.
 */
namespace Core
{
    public interface IStartAppearAnimation
    {
        void StartAppearAnimation(System.Action action = null);
        void StartDepartAnimation(System.Action action = null);
    }
}
