using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using AppodealAds.Unity.Api;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders
{
    /// <summary>
    /// What the Appodeal kind providers share: the availability and view state of one SDK ad
    /// type, kept from the SDK's callbacks.
    /// </summary>
    public abstract class AppodealAdsKindProvider
    {
        protected AppodealAdsKindProvider(IAppodealSettings settings)
        {
            Settings = settings;
        }

        public IAppodealSettings Settings { get; protected set; }

        public AdsAvailabilityState AvailabilityState { get; protected set; }

        public AdsViewState ViewState { get; protected set; }

        /// <summary>
        /// The SDK ad type this kind shows.
        /// </summary>
        protected abstract int AdType { get; }

        protected abstract void setListener();

        /// <summary>
        /// AppodealProvider has started the SDK already, so an ad may have loaded before this
        /// listener was set; the SDK is asked for it.
        /// </summary>
        public void Initialize()
        {
            setListener();
            refreshAvailability();
            ViewState = AdsViewState.Hidden;
        }

        protected void onLoaded()
        {
            AvailabilityState = AdsAvailabilityState.Loaded;
        }

        /// <summary>
        /// The SDK goes on caching by itself, so the kind stays loading.
        /// </summary>
        protected void onFailedToLoad()
        {
            AvailabilityState = AdsAvailabilityState.Loading;
        }

        /// <summary>
        /// The next ad is cached in place of the shown one, so the SDK is asked again.
        /// </summary>
        protected void onClosed(AdsKind adsKind)
        {
            ViewState = AdsViewState.Hidden;
            refreshAvailability();
            GlobalEventManager.Instance.Raise(new AdsEvent(AdsProviderType.Appodeal, adsKind, AdsEventType.HideComplite));
        }

        private void refreshAvailability()
        {
            AvailabilityState = Appodeal.isLoaded(AdType) ? AdsAvailabilityState.Loaded : AdsAvailabilityState.Loading;
        }
    }
}
