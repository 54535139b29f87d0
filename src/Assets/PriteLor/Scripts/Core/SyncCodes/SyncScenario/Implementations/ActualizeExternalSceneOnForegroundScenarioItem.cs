/*
 * Brings a named external scene to the foreground as a scenario step and completes when an
 * external-scene lifecycle event of the chosen type arrives. Play skips the wait entirely if the
 * external scenes manager already reports the scene active. Otherwise Play starts a global
 * listener and asks the scene manager to show the scene. The listener's callback calls Stop, which
 * sets the completion flag and unsubscribes. The step reports that it cannot be interrupted, and
 * it does not support pausing.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    public class ActualizeExternalSceneOnForegroundScenarioItem : ISyncScenarioItem, ISyncScenarioInterruptable
    {
        private string externalSceneName;
        private object externalSceneContext;

        /// <summary>
        /// Only events of this type end the wait; events of other types are ignored.
        /// </summary>
        private ExternalSceneLifeCycleEventType completeLifeCycleEventType;

        private readonly IGameEventListener completeListener;

        private bool complete;

        public ActualizeExternalSceneOnForegroundScenarioItem(string externalSceneName, object externalSceneContext, ExternalSceneLifeCycleEventType completeLifeCycleEventType)
        {
            this.complete = false;

            this.externalSceneName = externalSceneName;
            this.externalSceneContext = externalSceneContext;

            this.completeLifeCycleEventType = completeLifeCycleEventType;

            this.completeListener = new GlobalGameEventListener<ExternalSceneLifeCycleEvent>(this.onExternalSceneLifeCycleEvent);
        }


        /// <summary>
        /// Matches on event type alone, not on scene name, so an event of this type from any
        /// external scene completes the step.
        /// </summary>
        private void onExternalSceneLifeCycleEvent(ExternalSceneLifeCycleEvent e)
        {
            if (this.completeLifeCycleEventType == e.GetEventType())
            {
                DebugController.Log("ActualizeExternalSceneOnForegroundScenarioItem.onExternalSceneLifeCycleEvent(sceneName = " + e.GetScene() + ", completeEventType = " + e.GetEventType() + ")");
                Stop();
            }
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public void Play()
        {
            DebugController.Log("-------------------------------------------------ActualizeExternalSceneOnForegroundScenarioItem.Play(" +
                "externalSceneName = " + this.externalSceneName + ", " +
                "completeLifeCycleEventType = " + this.completeLifeCycleEventType + ")" + 
                " : ExternalScenesManager.Instance.IsActive(externalSceneName) = " +
                ExternalScenesManager.Instance.IsActive(this.externalSceneName));

            if (ExternalScenesManager.Instance.IsActive(this.externalSceneName))
            {
                Stop();
            }
            else
            {
                // Listening starts before the show request, so an event raised during that call
                // still reaches the handler.
                this.completeListener.StartListening();

                SceneManager.Instance.ShowExternalSceneOnForeground(this.externalSceneName, this.externalSceneContext);
            }
        }

        /// <summary>
        /// Also reached from the event handler. Unsubscribing here stops later events from calling
        /// back into a finished step.
        /// </summary>
        public void Stop()
        {
            this.complete = true;
            this.completeListener.StopListening();
        }

        public void Pause()
        {
            DebugController.LogError("Warning! ActualizeExternalSceneOnForegroundScenarioItem don't support Pause() method");
        }

        public bool IsCanBeInterrupted()
        {
            return false;
        }
    }
}
