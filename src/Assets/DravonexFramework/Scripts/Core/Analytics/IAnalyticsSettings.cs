/*
 * Settings contract exposing only whether the feature is enabled.
 */
namespace Assets.DravonexFramework.Scripts.Core.Analytics
{
    public interface IAnalyticsSettings
    {
        bool Enable { get; }
    }
}
