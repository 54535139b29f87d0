using AppodealAds.Unity.Common;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver
{
    /// <summary>
    /// General listener that receives the callbacks of every ad kind: interstitial, rewarded
    /// video and banner.
    /// </summary>
    public interface IAppodealListener : IInterstitialAdListener, IRewardedVideoAdListener, IBannerAdListener
    {
    }
}
