using System;
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.SyncCodes
{
    /// <summary>
    /// Waiting on operations from a MonoBehaviour, and the short forms of running scenarios.
    /// </summary>
    public static class SyncCodeExtensions
    {
        /// <summary>
        /// Starts a coroutine on the owner that ends once every given operation is complete; null
        /// entries count as complete. The operations are only watched, not played.
        /// </summary>
        public static Coroutine WaitOperations(this MonoBehaviour owner, params ISyncOperation[] operations)
        {
            return owner.StartCoroutine(waitOperations(new List<ISyncOperation>(operations)));
        }

        public static Coroutine WaitOperations(this MonoBehaviour owner, IEnumerable<ISyncOperation> operations)
        {
            return owner.StartCoroutine(waitOperations(new List<ISyncOperation>(operations)));
        }

        /// <summary>
        /// Same as SyncCode.RunScenarioInstance with this scenario as the one to replace.
        /// </summary>
        public static SyncScenario.SyncScenario RunScenarioInstance(this SyncScenario.SyncScenario scenario, Func<SyncScenario.SyncScenario> generator)
        {
            return SyncCode.RunScenarioInstance(scenario, generator);
        }

        public static T PlayAndReturnSelf<T>(this T item) where T : ISyncScenarioItem
        {
            item.Play();
            return item;
        }

        private static IEnumerator waitOperations(List<ISyncOperation> operations)
        {
            while (!operations.TrueForAll(operation => operation == null || operation.IsComplete()))
            {
                yield return null;
            }
        }
    }
}
