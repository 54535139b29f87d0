/*
 * Load state of an ad: undefined, destroyed, loading or loaded.
 */
namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders
{
    public enum AdsAvailabilityState
    {
        Undefined, Destroyed, Loading, Loaded
    }
}
