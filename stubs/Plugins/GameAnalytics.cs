// Stand-in for the GameAnalytics service: no network; each event is printed.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) => Debug.Log("[Analytics] design " + eventName);

        /// <summary>The status is the game's GAProgressionStatus.</summary>
        public static void NewProgressionEvent(System.Enum status, string progression) =>
            Debug.Log("[Analytics] progression " + status + " " + progression);
    }
}
