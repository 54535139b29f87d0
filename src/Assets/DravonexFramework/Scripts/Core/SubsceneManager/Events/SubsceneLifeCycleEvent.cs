/*
 * Carries the names of the subscenes that reached one lifecycle phase, together with that phase,
 * as a global game event that is filled once by its constructor and then only read.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

namespace Assets.DravonexFramework.Scripts.Core.SubsceneManager.Events
{
    /// <summary>
    /// Raised by SubsceneManager when the named subscenes reach a phase.
    /// </summary>
    public class SubsceneLifeCycleEvent : GlobalGameEvent
    {
        private readonly string[] subscenes;
        private readonly SubsceneLifeCycleEventType eventType;

        public SubsceneLifeCycleEvent(string[] subscenes, SubsceneLifeCycleEventType eventType)
        {
            this.subscenes = subscenes;
            this.eventType = eventType;
        }

        /// <summary>
        /// Hands out the same array the constructor got, not a copy, so a change to its entries is
        /// seen by every later reader of this event.
        /// </summary>
        public string[] GetSubscenes()
        {
            return this.subscenes;
        }

        public SubsceneLifeCycleEventType GetEventType()
        {
            return this.eventType;
        }
    }
}
