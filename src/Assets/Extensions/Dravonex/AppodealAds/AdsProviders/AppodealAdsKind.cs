/*
 * Ad kinds for the Appodeal provider: banner, interstitial and three video kinds, with Undefined
 * at zero.
 */
namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders
{
    public enum AppodealAdsKind
    {
        Undefined = 0,
        Banner = 1,
        Interstitial = 2,
        RewardedVideo = 3,
        SkippableVideo = 4,
        NoneSkippableVideo = 5
    }
}
