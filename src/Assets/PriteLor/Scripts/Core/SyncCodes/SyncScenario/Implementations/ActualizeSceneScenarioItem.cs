/*
 * Loads a named scene as a scenario step unless it is already the current scene, completing when a
 * scene lifecycle event of the chosen type arrives. Play hands the work to a coroutine on the
 * SyncCode singleton, and IsTriggered decides whether a load is needed by comparing against the
 * current scene name. When a load happens, the global listener waits for the event, and its
 * handler calls Stop, which unsubscribes and marks completion. Both constructors build the same
 * state.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using System.Collections;
using UnityEngine;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    internal class ActualizeSceneScenarioItem : ISyncScenarioInterruptable, IConditionWaiter
    {
        private string sceneName;
        private object sceneContext;

        /// <summary>
        /// The event type that ends the wait; events of other types are ignored.
        /// </summary>
        private SceneLifeCycleEventType compliteLifeCycleEventType;

        private readonly IGameEventListener completeListener;

        private bool complete;

        public ActualizeSceneScenarioItem(string sceneName, object sceneContext, SceneLifeCycleEventType compliteLifeCycleEventType)
        {
            this.complete = false;

            this.sceneName = sceneName;
            this.sceneContext = sceneContext;

            this.compliteLifeCycleEventType = compliteLifeCycleEventType;

            this.completeListener = new GlobalGameEventListener<SceneLifeCycleEvent>(this.onSceneLifeCycleEvent);
        }

        public ActualizeSceneScenarioItem(string sceneName, object sceneContext, SceneLifeCycleEventType compliteLifeCycleEventType, bool waitEndOfTeaching )
        {
            this.complete = false;

            this.sceneName = sceneName;
            this.sceneContext = sceneContext;

            this.compliteLifeCycleEventType = compliteLifeCycleEventType;
           
            this.completeListener = new GlobalGameEventListener<SceneLifeCycleEvent>(this.onSceneLifeCycleEvent);
        }

        /// <summary>
        /// Checks only the event type, so an event of that type from any scene completes the step.
        /// </summary>
        private void onSceneLifeCycleEvent(SceneLifeCycleEvent e)
        {
            if (this.compliteLifeCycleEventType == e.GetEventType())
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
            DebugController.LogError("-------------------------------------------------ActualizeSceneScenarioItem.Play()");
            // Unity runs a coroutine up to its first yield inside StartCoroutine, so the
            // load-or-complete decision happens during this call.
            Singleton<SyncCode>.Instance.StartCoroutine(playCoroutine());
        }

        public void Stop()
        {
            this.completeListener.StopListening();
            this.complete = true;
        }

        public void Pause()
        {
            DebugController.LogError("Warning! ActualizeSceneScenarioItem don't support Pause() method");
        }
        
        public bool IsCanBeInterrupted()
        {
            return false;
        }

        private IEnumerator playCoroutine()
        {

            if (IsTriggered())
            {
                // Subscribes first so the completing event cannot slip past during LoadScene.
                this.completeListener.StartListening();
                SceneManager.Instance.LoadScene(this.sceneName, this.sceneContext);
            }
            else
            {
                Stop();
            }
            yield return null;
        }

        /// <summary>
        /// True when the requested scene differs from the current one, meaning a load is still
        /// needed. This is the reverse of completion.
        /// </summary>
        public bool IsTriggered()
        {
            return this.sceneName != SceneManager.Instance.GetCurrentSceneName();
        }
    }

}
