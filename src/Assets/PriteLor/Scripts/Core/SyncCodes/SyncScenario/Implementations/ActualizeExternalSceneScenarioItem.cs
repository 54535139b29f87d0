/*
 * Shows a named external scene through the external scenes manager as a scenario step, completing
 * when a lifecycle event of the chosen type is received. If the scene is already active, Play
 * completes immediately without showing it. The global listener is subscribed only while waiting
 * and is removed in Stop, which both the handler and the already-active path call. Pausing is not
 * supported, and the step declares that it cannot be interrupted.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    internal class ActualizeExternalSceneScenarioItem : ISyncScenarioItem, ISyncScenarioInterruptable
    {
        private string externalSceneName;
        private object externalSceneContext;

        private ExternalSceneLifeCycleEventType completeLifeCycleEventType;

        private readonly IGameEventListener completeListener;

        private bool complete;

        public ActualizeExternalSceneScenarioItem(string externalSceneName, object externalSceneContext, ExternalSceneLifeCycleEventType completeLifeCycleEventType)
        {
            this.complete = false;

            this.externalSceneName = externalSceneName;
            this.externalSceneContext = externalSceneContext;

            this.completeLifeCycleEventType = completeLifeCycleEventType;

            this.completeListener = new GlobalGameEventListener<ExternalSceneLifeCycleEvent>(this.onExternalSceneLifeCycleEvent);
        }


        /// <summary>
        /// Compares only the event type, so the matching event from any external scene ends the
        /// wait.
        /// </summary>
        private void onExternalSceneLifeCycleEvent(ExternalSceneLifeCycleEvent e)
        {
            if (this.completeLifeCycleEventType == e.GetEventType())
            {
                DebugController.Log("ActualizeExternalSceneScenarioItem.onExternalSceneLifeCycleEvent(sceneName = " + e.GetScene() + ", completeEventType = " + e.GetEventType() + ")");
                Stop();
            }
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public void Play()
        {
            DebugController.Log("-------------------------------------------------ActualizeExternalSceneScenarioItem.Play(" +
                "externalSceneName = " + this.externalSceneName + ", " +
                "completeLifeCycleEventType = " + this.completeLifeCycleEventType + ")");
            // Unlike the foreground variant, this shows the scene through the external scenes
            // manager rather than the scene manager.
            if (!ExternalScenesManager.Instance.IsActive(this.externalSceneName))
            {
                // Subscribing before ShowScene means an event fired synchronously inside that call
                // is not lost.
                this.completeListener.StartListening();

                ExternalScenesManager.Instance.ShowScene(this.externalSceneName, this.externalSceneContext);
            }
            else
            {
                Stop();
            }
        }

        public void Stop()
        {
            this.complete = true;
            this.completeListener.StopListening();
        }

        /// <summary>
        /// Only logs an error; the wait keeps running and nothing is suspended.
        /// </summary>
        public void Pause()
        {
            DebugController.LogError("Warning! ActualizeExternalSceneScenarioItem don't support Pause() method");
        }

        public bool IsCanBeInterrupted()
        {
            return false;
        }
    }

}
