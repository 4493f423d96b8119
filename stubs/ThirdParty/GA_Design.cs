// Stand-in for the GameAnalytics SDK's GA_Design: a plain stand-in that prints each design event
// instead of sending it.
using UnityEngine;

namespace GameAnalyticsSDK {
    public static class GA_Design {
        public static void NewEvent(string eventName) {
            Engine.Print("ANALYTICS: design event " + eventName);
        }
    }
}
