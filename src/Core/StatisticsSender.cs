/*
 * Unity component that initialises the GameAnalytics SDK in Awake and sends a fixed
 * "ButtonClicked" design event with value 0 when SendPiastreData is called.
 */
using UnityEngine;

namespace Core
{
    class StatisticsSender : MonoBehaviour
    {
        public void SendPiastreData()
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("ButtonClicked", 0f);
        }
        void Awake()
        {
            GameAnalyticsSDK.GameAnalytics.Initialize();
        }

        void Start()
        {

        }
    }

}
