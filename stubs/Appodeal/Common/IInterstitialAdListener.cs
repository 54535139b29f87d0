// Stands in for the Appodeal Unity plugin's AppodealAds.Unity.Common.IInterstitialAdListener.
namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Interstitial callbacks from the Appodeal SDK.
    /// </summary>
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded();

        void onInterstitialFailedToLoad();

        void onInterstitialShown();

        void onInterstitialClosed();

        void onInterstitialClicked();
    }
}
