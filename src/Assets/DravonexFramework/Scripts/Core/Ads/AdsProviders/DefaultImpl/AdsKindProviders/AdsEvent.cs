/*
 * Global game event that records which provider raised it, for which ad kind, and its event type;
 * only the constructor or a subclass sets these.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders
{
	public class AdsEvent : GlobalGameEvent
	{
		public AdsEvent(AdsProviderType adsProvider, AdsKind adsKind, AdsEventType eventType)
		{
			this.AdsProvider = adsProvider;
			this.AdsKind = adsKind;
			
			EventType = eventType;
        }
        public AdsProviderType AdsProvider { get; protected set; }
        public AdsKind AdsKind { get; protected set; }
        public AdsEventType EventType { get; protected set; }
    }
}
