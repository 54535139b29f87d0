/*
 * Fires the inherited listeners when the ArgoApp pause state changes to the value chosen in
 * listenPauseState, subscribing in Awake and unsubscribing in OnDestroy.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.Scripts.Common.ArgoHandler
{
    public class OnAppPauseArgoHandler : AbstractArgoHandler
    {
        [SerializeField]
        private bool listenPauseState = false;

        private void Awake()
        {
            Singleton<ArgoApp>.Instance.ApplicationPause += onApplicationPause;
        }

        private void OnDestroy()
        {
            Singleton<ArgoApp>.Instance.ApplicationPause -= onApplicationPause;
        }

        private void onApplicationPause(bool pauseState)
        {
            // With listenPauseState false, only resuming (pauseState false) calls invoke; with
            // true, only pausing does.
            if (listenPauseState == pauseState)
            {
                invoke();
            }
        }
    }
}
