using System;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Singletons
{
    /// <summary>
    /// Hands the application's pause and resume on to code that isn't a MonoBehaviour:
    /// ApplicationPause is raised with true when the application is paused and with false when it
    /// resumes, and an ArgoAppPauseEvent carrying the same value goes to the global listeners.
    /// </summary>
    public class ArgoApp : Singleton<ArgoApp>
    {
        public event Action<bool> ApplicationPause;

        protected override void Init(GameObject root)
        {
        }

        private void OnApplicationPause(bool pause)
        {
            if (ApplicationPause != null)
            {
                ApplicationPause(pause);
            }

            GlobalEventManager.Instance.Raise(new ArgoAppPauseEvent(pause));
        }
    }
}
