/*
 * Waits, as a scenario step, until the current scene is one of the given names. Play starts a
 * coroutine on the SyncCode singleton that checks each frame and calls Stop on the first match,
 * and IsTriggered mirrors completion. Pausing is not supported, and the step cannot be
 * interrupted.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using System.Collections;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    public class CurrentSceneRequirementScenarioItem : ISyncScenarioInterruptable, IConditionWaiter
    {
        private string[] sceneNames;

        private bool complete;

        public CurrentSceneRequirementScenarioItem(params string[] sceneNames)
        {
            this.complete = false;

            this.sceneNames = sceneNames;
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public void Play()
        {
            DebugController.Log("-------------------------------------------------CurrentSceneRequirementScenarioItem.Play()");

            Singleton<SyncCode>.Instance.StartCoroutine(playCoroutine());
        }

        /// <summary>
        /// Only marks completion; the coroutine keeps polling until it finds a match.
        /// </summary>
        public void Stop()
        {
            this.complete = true;
        }

        public void Pause()
        {
            DebugController.LogError("CurrentSceneRequirementScenarioItem.Pause() - not supported");
        }

        public bool IsTriggered()
        {
            return this.IsComplete();
        }

        public bool IsCanBeInterrupted()
        {
            return false;
        }

        private IEnumerator playCoroutine()
        {
            while (true)
            {
                // Checks every name each frame. With no names the loop never matches, so the step
                // never completes on its own.
                for (int i = 0; i < this.sceneNames.Length; i++)
                {
                    if (this.sceneNames[i] == SceneManager.Instance.GetCurrentSceneName())
                    {
                        Stop();
                        yield break;
                    }
                }
                // Waits one frame between checks.
                yield return null;
            }
        }
    }
}
