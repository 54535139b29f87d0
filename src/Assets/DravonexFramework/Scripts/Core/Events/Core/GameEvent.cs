namespace Assets.DravonexFramework.Scripts.Core.Events.Core
{
    /// <summary>
    /// The base of every event. Listeners are found by the event's own type, so an event reaches
    /// only the listeners of exactly that type.
    /// </summary>
    public abstract class GameEvent
    {
    }
}
