/*
 * Global game event that reports a banner view outcome: which kind of banner event happened and
 * whether it succeeded.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

namespace Assets.Scripts.CommonImpl.Ads
{
  public class BannerViewEvent : GlobalGameEvent {
    public BannerViewEvent(BannerViewEventType eventType, bool success) {
      EventType = eventType;
      Success = success;
    }

    public BannerViewEventType EventType { get; protected set; }
    public bool Success { get; protected set; }
  }
}
