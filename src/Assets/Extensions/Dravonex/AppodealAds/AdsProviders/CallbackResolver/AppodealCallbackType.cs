/*
 * Names the Appodeal callbacks for interstitials, rewarded video and banners. Only Undefined has
 * an explicit value, 0; the rest number upward in declaration order, so inserting a member shifts
 * every value after it.
 */
namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver
{
    public enum AppodealCallbackType
    {
        Undefined = 0,

        OnInterstitialLoaded,
        OnInterstitialFailedToLoad,
        OnInterstitialShown,
        OnInterstitialClosed,
        OnInterstitialClicked,

        OnRewardedVideoLoaded,
        OnRewardedVideoFailedToLoad,
        OnRewardedVideoShown,
        OnRewardedVideoFinished,
        OnRewardedVideoClosed,

        OnBannerLoaded,
        OnBannerFailedToLoad,
        OnBannerShown,
        OnBannerClicked
    }
}
