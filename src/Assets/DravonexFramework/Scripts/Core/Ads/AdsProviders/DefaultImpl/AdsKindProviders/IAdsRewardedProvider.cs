/*
 * Rewarded-ad provider that exposes load and view state. Showing returns an operation handle and
 * reports success through a boolean callback.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using System;

namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders
{
    public interface IAdsRewardedProvider : IAdsKindProvider
    {

        AdsAvailabilityState AvailabilityState { get; }
        AdsViewState ViewState { get; }
        ISyncOperation ShowRewarded(Action<bool> responseCallback);
    }
}
