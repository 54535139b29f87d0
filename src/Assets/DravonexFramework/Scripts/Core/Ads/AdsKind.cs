/*
 * Ad kinds, with Undefined as the zero value and so the default.
 */
namespace Assets.DravonexFramework.Scripts.Core.Ads
{
    public enum AdsKind
    {
        Undefined, Banner, Interstitial, Rewarded
    }
}
