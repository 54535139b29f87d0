using Assets.DravonexFramework.Scripts.Core.Events.Core;

namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents
{
    /// <summary>
    /// The base of application-wide events, raised through GlobalEventManager and heard by
    /// GlobalGameEventListener.
    /// </summary>
    public abstract class GlobalGameEvent : GameEvent
    {
    }
}
