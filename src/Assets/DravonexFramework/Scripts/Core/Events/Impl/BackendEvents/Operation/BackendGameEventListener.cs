using Assets.DravonexFramework.Scripts.Core.Events.Core;

namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.BackendEvents.Operation
{
    /// <summary>
    /// Hands every backend event of type T to the handler between StartListening and
    /// StopListening. Starting twice or stopping twice does nothing more.
    /// </summary>
    public class BackendGameEventListener<T> : IGameEventListener where T : BackendEvent
    {
        private readonly GameEventCollection.EventDelegate<T> handler;

        public BackendGameEventListener(GameEventCollection.EventDelegate<T> handler)
        {
            this.handler = e => handler(e);
        }

        public void StartListening()
        {
            BackendEventManager.Instance.AddListener(this.handler);
        }

        public void StopListening()
        {
            BackendEventManager.Instance.RemoveListener(this.handler);
        }
    }
}
