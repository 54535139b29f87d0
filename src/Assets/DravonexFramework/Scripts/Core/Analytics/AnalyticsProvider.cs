/*
 * Abstract base for analytics providers that stores the settings and the backend type given at
 * construction; subclasses do the actual sending, and AnalyticsManager reads AnalyticsType to
 * route events to a single backend.
 */
namespace Assets.DravonexFramework.Scripts.Core.Analytics
{
    /// <summary>
    /// Base provider that keeps its settings and the backend it sends to.
    /// </summary>
    public abstract class AnalyticsProvider<TSettings> : IAnalyticsProvider where TSettings : IAnalyticsSettings
    {
        protected AnalyticsProvider(TSettings settings, AnalyticsType analyticsType)
        {
            Settings = settings;
            AnalyticsType = analyticsType;
        }

        public TSettings Settings { get; protected set; }

        /// <summary>
        /// AnalyticsManager's three-argument SendEvent compares this value to choose which
        /// providers receive an event.
        /// </summary>
        public AnalyticsType AnalyticsType { get; protected set; }

        public abstract void SendEvent(string id, float? value);
        public abstract void SendPurcaseEvent(string currency, float value, string itemType, string itemID, string cartType);
    }
}
