using Assets.DravonexFramework.Scripts.Core.Events.Core;

namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents
{
    /// <summary>
    /// Hands every global event of type T to the handler between StartListening and
    /// StopListening. Starting twice or stopping twice does nothing more, and two listeners built
    /// on the same handler come and go separately.
    /// </summary>
    public class GlobalGameEventListener<T> : IGameEventListener where T : GlobalGameEvent
    {
        private readonly GameEventCollection.EventDelegate<T> handler;

        public GlobalGameEventListener(GameEventCollection.EventDelegate<T> handler)
        {
            this.handler = e => handler(e);
        }

        public void StartListening()
        {
            GlobalEventManager.Instance.AddListener(this.handler);
        }

        public void StopListening()
        {
            GlobalEventManager.Instance.RemoveListener(this.handler);
        }
    }
}
