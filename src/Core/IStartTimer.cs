/*
 * Starts a timer for a number of seconds, with an optional action.
 */
namespace Core
{
    public interface IStartTimer
    {
        void StartTimerWithAction(float seconds, System.Action action = null);
    }
}
