/*
 * Banner provider that exposes load and view state. Showing and hiding each return an operation
 * handle and report success through a boolean callback.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using System;

namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders
{
    public interface IAdsBannerProvider : IAdsKindProvider
    {
        AdsAvailabilityState AvailabilityState { get; }
        AdsViewState ViewState { get; }
        ISyncOperation ShowBanner(Action<bool> responseCallback);
        ISyncOperation HideBanner(Action<bool> responseCallback);

    }
}
