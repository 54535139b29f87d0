/*
 * Runs one action on every element of a list as a single scenario step, finishing within the call
 * to Play. The completion flag is set only after the whole loop returns, so if the action throws,
 * the item stays incomplete.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    public class ActionForeachScenarioItem<T> : ISyncScenarioItem
    {
        private readonly List<T> items;
        private readonly Action<T> action;
        private bool complete;

        public ActionForeachScenarioItem(List<T> items, Action<T> action)
        {
            this.items = items;
            this.action = action;
        }

        public bool IsComplete()
        {
            return complete;
        }

        public void Play()
        {
            // Iterates the list reference given to the constructor. An empty list completes at
            // once without calling the action.
            foreach (T item in this.items)
            {
                this.action(item);
            }
            complete = true;
        }

        private static void MONO_SUPPORTING()
        {
            typeof(ActionForeachScenarioItem<UnityEngine.GameObject>).ToString();
            typeof(ActionForeachScenarioItem<UnityEngine.MonoBehaviour>).ToString();
        }

        /// <summary>
        /// Stop and Pause do nothing, so Play is the only way this item becomes complete.
        /// </summary>
        public void Stop()
        {
        }

        public void Pause()
        {
        }
    }
}
