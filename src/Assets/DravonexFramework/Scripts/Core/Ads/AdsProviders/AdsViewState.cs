/*
 * Whether an ad is on screen; Undefined is the zero default.
 */
namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders
{
    public enum AdsViewState
    {
        Undefined, Hidden, Showing
    }
}
