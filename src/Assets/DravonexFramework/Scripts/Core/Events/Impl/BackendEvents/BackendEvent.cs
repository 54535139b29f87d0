using Assets.DravonexFramework.Scripts.Core.Events.Core;

namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.BackendEvents
{
    /// <summary>
    /// The base of events that come from the backend, raised through BackendEventManager and heard
    /// by BackendGameEventListener.
    /// </summary>
    public abstract class BackendEvent : GameEvent
    {
    }
}
