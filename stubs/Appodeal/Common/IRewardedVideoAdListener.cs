// Stands in for the Appodeal Unity plugin's AppodealAds.Unity.Common.IRewardedVideoAdListener.
namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Rewarded video callbacks from the Appodeal SDK. Finished reports the reward's amount and
    /// name once the video was watched to the end.
    /// </summary>
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();

        void onRewardedVideoFailedToLoad();

        void onRewardedVideoShown();

        void onRewardedVideoFinished(int amount, string name);

        void onRewardedVideoClosed();
    }
}
