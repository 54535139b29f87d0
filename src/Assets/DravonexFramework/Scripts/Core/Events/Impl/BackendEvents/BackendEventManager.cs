/*
 * One eagerly created instance, reached through Instance, wraps one GameEventCollection; the
 * BackendEvent constraints keep global events out, and handlers run inside Raise before it
 * returns.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Core;

namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.BackendEvents
{
    /// <summary>
    /// Hands each backend event at once to the listeners of its type.
    /// </summary>
    public class BackendEventManager
    {
        private static readonly BackendEventManager instance = new BackendEventManager();

        private readonly GameEventCollection listeners = new GameEventCollection();

        private BackendEventManager()
        {
        }

        public static BackendEventManager Instance
        {
            get { return instance; }
        }

        public void Raise(BackendEvent e)
        {
            // Dispatch goes by the event's runtime type, so a handler added for BackendEvent
            // itself never hears a subclass event.
            this.listeners.Raise(e);
        }

        public void AddListener<T>(GameEventCollection.EventDelegate<T> handler) where T : BackendEvent
        {
            this.listeners.AddListener(handler);
        }

        public void RemoveListener<T>(GameEventCollection.EventDelegate<T> handler) where T : BackendEvent
        {
            this.listeners.RemoveListener(handler);
        }
    }
}
