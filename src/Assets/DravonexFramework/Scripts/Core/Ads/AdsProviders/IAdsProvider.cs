/*
 * Facade for one ad network: it reports load and view state for each ad kind and drives display.
 * Every display call returns an operation handle and reports success through a boolean callback.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using System;

namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders
{
    public interface IAdsProvider
    {
        AdsProviderType ProviderType { get; }

        void SetAdsKindEnable(AdsKind adsKind);
        AdsAvailabilityState GetAdsAvailabilityState(AdsKind adsKind);
        AdsViewState GetAdsViewState(AdsKind adsKind);

        ISyncOperation ShowRewardedAds(Action<bool> responseCallback);
        ISyncOperation ShowInterstitialAds(Action<bool> responseCallback);
        ISyncOperation ShowBanner(Action<bool> responseCallback);
        ISyncOperation HideBanner(Action<bool> responseCallback);
    }
}
