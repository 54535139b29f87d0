/*
 * Completion events for loading, showing and hiding an ad; Undefined is zero.
 */
namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders
{
    public enum AdsEventType
    {
        Undefined, LoadComplite, ShowComplite, HideComplite
    }
}
