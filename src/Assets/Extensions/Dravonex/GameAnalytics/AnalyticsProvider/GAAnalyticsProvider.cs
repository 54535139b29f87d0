/*
 * Analytics provider that forwards events to the GameAnalytics SDK, but only while the settings'
 * Enable flag is on. The constructor touches GA_Singleton so its Init can add the SDK components.
 * SendEvent checks the id (not empty, at most 32 characters, at most 5 colon-separated segments)
 * and passes each breach to ExceptionHelper.MaybeThrow; unless that call throws, the event is sent
 * anyway. Purchase values are sent as whole hundredths.
 */
using Assets.DravonexFramework.Scripts.Core.Analytics;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Events;
using System;
using DravonexFramework;

namespace Assets.Extensions.Dravonex.GameAnalytics.AnalyticsProvider
{
    public class GAAnalyticsProvider : Assets.DravonexFramework.Scripts.Core.Analytics.AnalyticsProvider<IGAAnalyticsSettings>
    {
        private const int _ID_MAX_LENGH = 32;
        private const int _ID_MAX_SEGMENTS_COUNT = 5;

        private readonly char[] segmetsSeparator = new char[] { ':' };

        public GAAnalyticsProvider(IGAAnalyticsSettings settings) : base(settings, AnalyticsType.GameAnalytics)
        {
            if (Settings.Enable)
            {
                // Load has an empty body, so any effect of this line comes from obtaining the
                // singleton Instance.
                Singleton<GA_Singleton>.Instance.Load();
            }
        }

        public override void SendEvent(string id, float? value)
        {
            DebugController.Log<GAAnalyticsProvider>(string.Format("Try SendEvent {{id: {0}, value: {1}}}", id, value));

            if (!Settings.Enable)
                return;

            // check the filters
            if (string.IsNullOrEmpty(id))
            {
                ExceptionHelper.MaybeThrow<GAAnalyticsProvider>(new ArgumentException("id must be not empty", "id"));
            }
            else
            {
                if (id.Length > _ID_MAX_LENGH)
                {
                    ExceptionHelper.MaybeThrow<GAAnalyticsProvider>(new ArgumentException(string.Format("id's is longer than {0}", _ID_MAX_LENGH), "id"));
                }
                // "a:b:c" splits into 3 segments; a trailing colon adds an empty segment to the
                // count.
                if (id.Split(segmetsSeparator).Length > _ID_MAX_SEGMENTS_COUNT)
                {
                    ExceptionHelper.MaybeThrow<GAAnalyticsProvider>(new ArgumentException(string.Format("id can consist of 1 to {0} segments", _ID_MAX_SEGMENTS_COUNT), "id"));
                }
            }

            // Design events go out with or without a value, depending on whether one was given.
            if (value.HasValue)
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent(id, value.Value);
            else
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent(id);
        }

        public override void SendPurcaseEvent(string currency, float value, string itemType, string itemID, string cartType)
        {
            if (Settings.Enable)
                GameAnalyticsSDK.GameAnalytics.NewBusinessEvent(currency, (int)(value * 100), itemType, itemID, cartType);
        }
    }
}
