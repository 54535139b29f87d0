using Assets.DravonexFramework.Scripts.Core.Events.Core;

namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents
{
    /// <summary>
    /// The one place application-wide events go through: Raise hands the event at once to the
    /// listeners of its type.
    /// </summary>
    public class GlobalEventManager
    {
        private static readonly GlobalEventManager instance = new GlobalEventManager();

        private readonly GameEventCollection listeners = new GameEventCollection();

        private GlobalEventManager()
        {
        }

        public static GlobalEventManager Instance
        {
            get { return instance; }
        }

        public void Raise(GlobalGameEvent e)
        {
            this.listeners.Raise(e);
        }

        public void AddListener<T>(GameEventCollection.EventDelegate<T> handler) where T : GlobalGameEvent
        {
            this.listeners.AddListener(handler);
        }

        public void RemoveListener<T>(GameEventCollection.EventDelegate<T> handler) where T : GlobalGameEvent
        {
            this.listeners.RemoveListener(handler);
        }
    }
}
