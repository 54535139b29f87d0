/*
 * Listens for backend events of type T as a scenario step, passing each one to a caller's handler
 * while a second listener counts them toward completion. The step ends when the count reaches the
 * limit, when an optional condition is triggered at the moment an event arrives, or when an
 * optional time limit elapses. Pause unsubscribes both listeners and freezes the timer coroutine;
 * a later Play resubscribes and resumes it. Stop unsubscribes, ends the timer and marks
 * completion, which is also what IsTriggered reports.
 */
using System.Collections;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.BackendEvents;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.BackendEvents.Operation;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    public class BackendEventHandlerScenarioItem<T> : IConditionWaiter where T : BackendEvent
    {
        protected readonly IGameEventListener listener;
        /// <summary>
        /// A separate listener on the same event type that feeds onEvent, keeping the counting
        /// apart from the caller's handler.
        /// </summary>
        protected readonly IGameEventListener completelistener;

        private readonly int eventsToStopCount;
        private readonly IConditionWaiter conditionWaiter;
        private readonly float? maxWaitTime;

        private int currentCount;
        private bool complete;
        private bool isPaused;

        private float elapsedTime;

        private IEnumerator coroutine;
        private bool endedByTime;

        public BackendEventHandlerScenarioItem(GameEventCollection.EventDelegate<T> eventHandler, int eventsToStopCount, IConditionWaiter conditionWaiter = null, float? maxWaitTime = null)
        {
            this.listener = new BackendGameEventListener<T>(eventHandler);
            this.completelistener = new BackendGameEventListener<T>(this.onEvent);

            this.eventsToStopCount = eventsToStopCount;
            this.conditionWaiter = conditionWaiter;
            this.maxWaitTime = maxWaitTime;
            this.currentCount = 0;
        }

        public bool EndedByTime
        {
            get { return endedByTime; }
        }

        protected void onEvent(GameEvent e)
        {
            this.currentCount++;
            // The condition is checked only when an event arrives. With eventsToStopCount set to
            // 3, the third event stops the step; a value of 0 or less stops it on the first event.
            if ((this.conditionWaiter != null && this.conditionWaiter.IsTriggered()) || this.currentCount >= this.eventsToStopCount)
            {
                Stop();
            }
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public void Play()
        {
            this.listener.StartListening();
            this.completelistener.StartListening();

            // Resuming after Pause only clears the flag. The existing timer coroutine is still
            // running and simply leaves its pause loop.
            if(this.isPaused)
            {
                this.isPaused = false;
            }
            else
            {
                if (this.maxWaitTime != null)
                {
                    // Without a time limit no coroutine is created, and only events can end the
                    // step.
                    this.coroutine = playCoroutine(this.maxWaitTime.Value);
                    Singleton<SyncCode>.Instance.StartCoroutine(this.coroutine);
                }
            }
        }

        public void Stop()
        {
            this.complete = true;
            this.listener.StopListening();
            this.completelistener.StopListening();

            if (this.coroutine != null)
                Singleton<SyncCode>.Instance.StopCoroutine(this.coroutine);
        }

        public void Pause()
        {
            this.isPaused = true;

            this.listener.StopListening();
            this.completelistener.StopListening();
        }

        public bool IsTriggered()
        {
            return IsComplete();
        }

        private IEnumerator playCoroutine(float secondsToWait)
        {
            while (true)
            {
                while (this.isPaused)
                {
                    yield return null;
                }

                // Time accrues only on unpaused frames and is never reset. With maxWaitTime set to
                // 2, the step stops once the summed frame deltas reach 2 seconds.
                this.elapsedTime += ArgoTime.DeltaTime;
                if (this.elapsedTime < secondsToWait)
                {
                    yield return null;
                }
                else
                {
                    this.endedByTime = true;
                    Stop();
                    yield break;
                }
            }
        }
    }
}
