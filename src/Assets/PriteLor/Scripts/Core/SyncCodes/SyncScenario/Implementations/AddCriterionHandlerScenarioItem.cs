/*
 * Registers one criterion handler with the criterion handler manager as an instant scenario step.
 * Play adds the handler and completes in the same call. The completion flag also acts as a guard,
 * so replaying the step does not register the handler twice.
 */
using Assets.DravonexFramework.Scripts.Core.CriterionHandlers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    public class AddCriterionHandlerScenarioItem : ISyncScenarioInterruptable
    {
        private bool complete;

        private ICriterionHandler criterionHandler;

        public AddCriterionHandlerScenarioItem(ICriterionHandler criterionHandler)
        {
            this.complete = false;

            this.criterionHandler = criterionHandler;
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public void Play()
        {
            DebugController.Log("-------------------------------------------------AddCriterionHandlerScenarioItem.Play()");

            // Also covers Stop being called before Play: a step already marked complete never adds
            // its handler.
            if (this.complete)
                return;

            CriterionHandlerManager.Instance.AddCriterionHandler(this.criterionHandler);

            Stop();
        }

        /// <summary>
        /// Only sets the flag; it does not remove a handler that was already added.
        /// </summary>
        public void Stop()
        {
            this.complete = true;
        }

        public void Pause()
        {
            DebugController.LogError("AddCriterionHandlerScenarioItem.Pause() - not supported");
        }

        public bool IsCanBeInterrupted()
        {
            return false;
        }
    }

}
