/*
 * Ad kinds in which rewarded ads split into completed and failed outcomes.
 */
namespace Assets.DravonexFramework.Scripts.Core.Ads
{
    public enum AdsKindExt
    {
        Banner, Interstitial, RewardedComplete, RewardedFailed
    }
}
