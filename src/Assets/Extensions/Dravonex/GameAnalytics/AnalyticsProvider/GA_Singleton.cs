/*
 * Singleton whose Init adds the GameAnalytics special-events and main components to its root
 * object; Load has an empty body and is called by GAAnalyticsProvider.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using GameAnalyticsSDK;
using UnityEngine;

namespace Assets.Extensions.Dravonex.GameAnalytics.AnalyticsProvider
{
    public class GA_Singleton : Singleton<GA_Singleton>
    {
        protected override void Init(GameObject root)
        {
            root.AddComponent<GameAnalyticsSDK.Events.GA_SpecialEvents>();
            root.AddComponent<GameAnalyticsSDK.GameAnalytics>();
        }

        public void Load()
        {
       
        }
    }
}
