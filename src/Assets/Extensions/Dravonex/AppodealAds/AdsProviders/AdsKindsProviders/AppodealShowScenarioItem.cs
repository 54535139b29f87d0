using System;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.Extensions.Dravonex.AdColony.AdsProviders.Rewarded;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders
{
    /// <summary>
    /// One Appodeal show of one ad kind. It completes when the kind provider raises the given
    /// event, with the result the kind provider reports at that moment, or at once with false when
    /// the SDK refuses the show.
    /// </summary>
    public class AppodealShowScenarioItem : AdsEventsOrientedScenarioItem
    {
        private readonly AdsKind adsKind;
        private readonly AdsEventType compliteEventType;
        private readonly Func<bool> show;
        private readonly Func<bool> result;
        private readonly GlobalGameEventListener<AdsEvent> listener;

        public AppodealShowScenarioItem(AdsKind adsKind, AdsEventType compliteEventType, Func<bool> show, Func<bool> result, Action<bool> responseCallback)
            : base(responseCallback)
        {
            this.adsKind = adsKind;
            this.compliteEventType = compliteEventType;
            this.show = show;
            this.result = result;
            listener = new GlobalGameEventListener<AdsEvent>(onAdsEvent);
        }

        protected override void subscribe()
        {
            listener.StartListening();
        }

        protected override void unsubscribe()
        {
            listener.StopListening();
        }

        protected override void start()
        {
            // Appodeal.show gives false when no ad of the kind is loaded, and no callback follows.
            if (!show())
            {
                processComplite(false);
            }
        }

        private void onAdsEvent(AdsEvent adsEvent)
        {
            if (adsEvent.AdsProvider == AdsProviderType.Appodeal && adsEvent.AdsKind == adsKind && adsEvent.EventType == compliteEventType)
            {
                processComplite(result());
            }
        }
    }
}
