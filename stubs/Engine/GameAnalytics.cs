// Stand-in for the GameAnalytics SDK's GameAnalyticsSDK.GameAnalytics class (not the real SDK): only the static calls
// src makes; each prints "GameAnalytics: <event> [<value>]" to stdout. The SDK's enums live in src/GameAnalyticsSDK.
using System;
using System.Globalization;

namespace GameAnalyticsSDK
{
    public class GameAnalytics : UnityEngine.MonoBehaviour
    {
        public static void Initialize() => Console.Out.WriteLine("GameAnalytics: Initialize");
        public static void NewDesignEvent(string eventName) => Console.Out.WriteLine("GameAnalytics: " + eventName);
        public static void NewDesignEvent(string eventName, float eventValue) =>
            Console.Out.WriteLine("GameAnalytics: " + eventName + " " + eventValue.ToString(CultureInfo.InvariantCulture));
    }
}
