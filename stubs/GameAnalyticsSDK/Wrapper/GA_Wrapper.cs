// Stands in for the GameAnalytics SDK's GameAnalyticsSDK.Wrapper.GA_Wrapper, the layer that hands
// events to the native SDK: each event is written to the log with its fields instead.
using UnityEngine;

namespace GameAnalyticsSDK.Wrapper
{
    public static class GA_Wrapper
    {
        public static void AddDesignEvent(string eventName)
        {
            Debug.Log(string.Format("GameAnalytics design event {{eventName: {0}}}", eventName));
        }

        public static void AddDesignEvent(string eventName, float value)
        {
            Debug.Log(string.Format("GameAnalytics design event {{eventName: {0}, value: {1}}}", eventName, value));
        }

        public static void AddBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
        {
            Debug.Log(string.Format("GameAnalytics business event {{currency: {0}, amount: {1}, itemType: {2}, itemId: {3}, cartType: {4}}}",
                currency, amount, itemType, itemId, cartType));
        }

        public static void AddBusinessEventWithReceipt(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string store, string signature)
        {
            Debug.Log(string.Format("GameAnalytics business event {{currency: {0}, amount: {1}, itemType: {2}, itemId: {3}, cartType: {4}, receipt: {5}, store: {6}, signature: {7}}}",
                currency, amount, itemType, itemId, cartType, receipt, store, signature));
        }
    }
}
