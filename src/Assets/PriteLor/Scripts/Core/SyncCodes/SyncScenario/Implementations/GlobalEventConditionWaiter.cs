using System;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// Completes at the first global event of type T, raised while it plays, that the condition
    /// accepts. It listens only while playing, so events raised before Play or while paused are
    /// missed.
    /// </summary>
    public class GlobalEventConditionWaiter<T> : IConditionWaiter where T : GlobalGameEvent
    {
        private readonly Func<T, bool> condition;
        private readonly IGameEventListener listener;

        private bool complete;

        public GlobalEventConditionWaiter(Func<T, bool> condition)
        {
            this.condition = condition;
            this.listener = new GlobalGameEventListener<T>(this.onEvent);
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public bool IsTriggered()
        {
            return this.complete;
        }

        public void Play()
        {
            this.complete = false;
            this.listener.StartListening();
        }

        public void Stop()
        {
            this.complete = true;
            this.listener.StopListening();
        }

        public void Pause()
        {
            this.listener.StopListening();
        }

        private void onEvent(T e)
        {
            if (this.condition(e))
            {
                Stop();
            }
        }
    }
}
