/*
 * Exposes the timer's fill image, set in the inspector, through the timer data interface.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class TimerViewResources : MonoBehaviour, IProvideTimerData
    {
        [SerializeField] private Image timerFill;

        public Image TimerFill
        {
            get { return timerFill; }
        }
    }
}
