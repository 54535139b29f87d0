/*
 * Base contract for the banner, interstitial and rewarded providers: one initialization call.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders
{
    public interface IAdsKindProvider
    {
        void Initialize();
    }
}
