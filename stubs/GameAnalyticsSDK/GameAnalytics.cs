// Stands in for the GameAnalytics SDK's GameAnalyticsSDK.GameAnalytics component and its event calls.
using GameAnalyticsSDK.Wrapper;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public class GameAnalytics : MonoBehaviour
    {
        public static void NewDesignEvent(string eventName)
        {
            GA_Wrapper.AddDesignEvent(eventName);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            GA_Wrapper.AddDesignEvent(eventName, eventValue);
        }

        /// <summary>
        /// The amount is in the currency's minor units, e.g. 499 for 4.99.
        /// </summary>
        public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
        {
            GA_Wrapper.AddBusinessEvent(currency, amount, itemType, itemId, cartType);
        }
    }
}
