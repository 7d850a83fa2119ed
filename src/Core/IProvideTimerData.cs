/*
 * Supplies the UI Image that is used as the timer's fill.
 */
using UnityEngine.UI;

namespace Core
{
    public interface IProvideTimerData
    {
        Image TimerFill { get; }
    }
}
