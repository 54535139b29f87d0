/*
 * Analytics sink that names its back end and sends plain events with an optional float value, and
 * purchase events. It also serves as a log context.
 */
using DravonexFramework;

namespace Assets.DravonexFramework.Scripts.Core.Analytics
{
    public interface IAnalyticsProvider : ILogContext
    {
        AnalyticsType AnalyticsType { get; }
        void SendEvent(string id, float? value);
        void SendPurcaseEvent(string currency, float value, string itemType, string itemID, string cartType);
    }
}
