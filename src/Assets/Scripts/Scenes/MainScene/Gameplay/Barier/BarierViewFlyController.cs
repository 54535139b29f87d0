/*
 * Moves a set of view objects along local y using tween scenarios. Update runs an idle hover up to
 * yOffset and back to 0. FlyToNextLevel makes them fly off upward, and FlyToStartPosition brings
 * them back to 0. All three share viewFlyScenario and go through SyncCode.RunScenarioInstance, so
 * starting one takes over the shared slot. Lock pauses the hover and stops Update from restarting
 * it.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Barier
{
    public class BarierViewFlyController : MonoBehaviour
    {
        [SerializeField] private List<GameObject> viewObjects;
        [SerializeField] private float yOffset = 15;
        [SerializeField] private float timeIn = 0.8f;
        [SerializeField] private float timeOut = 0.8f;
        /// <summary>
        /// Hold time at the top of each hover before the objects come down.
        /// </summary>
        [SerializeField] private float pause;

        private SyncScenario viewFlyScenario;
        /// <summary>
        /// Set only by Lock. While it is true, Update does nothing.
        /// </summary>
        public bool Paused { get; protected set; }

        void Update()
        {
            if (Paused)
            {
                return;
            }

            // Restarts the hover once the last scenario completes: rise to yOffset (15 by default)
            // over timeIn, wait pause, then return to 0 over timeOut. This also picks up after a
            // finished FlyToNextLevel or FlyToStartPosition unless the controller is paused.
            if (viewFlyScenario == null || viewFlyScenario.IsComplete())
            {
                viewFlyScenario = SyncCode.RunScenarioInstance(viewFlyScenario, () =>
                                                                                new SyncScenario(
                                                                                        generateMoveViewScenarioItem(
                                                                                                yOffset, timeIn, EaseType.Linear),
                                                                                        new TimeWaiterScenarioItem(pause),
                                                                                        generateMoveViewScenarioItem(
                                                                                                0, timeOut,
                                                                                                EaseType.Linear)));
            }
        }

        public void Lock(bool state)
        {
            // Acts only on a real change of state. A second lock does nothing, and an unlock
            // resumes the scenario only if it is paused.
            if (state && Paused == false)
            {
                if (viewFlyScenario != null && !viewFlyScenario.IsComplete())
                {
                    viewFlyScenario.Pause();
                }
            }
            else if (!state && Paused == true)
            {
                if (viewFlyScenario != null && viewFlyScenario.IsPause)
                {
                    viewFlyScenario.Play();
                }
            }

            // Set after the checks because they compare against the old value.
            Paused = state;
        }

        public void FlyToNextLevel()
        {
            // Rises to y 2000 over 1.5 s with quad ease-in, then moves to y -500 through the
            // MoveTween overload that takes no duration. FlyToStartPosition can then glide the
            // objects from there back to 0.
            viewFlyScenario = SyncCode.RunScenarioInstance(viewFlyScenario, () =>
                                                                            new SyncScenario(
                                                                                    generateMoveViewScenarioItem(
                                                                                            2000, 1.5f,
                                                                                            EaseType.QuadIn),
                                                                                    generateMoveViewScenarioItem(-500)));
        }

        public void FlyToStartPosition()
        {
            // Glides all view objects to local y 0 over 1 s with linear easing.
            viewFlyScenario = SyncCode.RunScenarioInstance(viewFlyScenario, () =>
                    new SyncScenario(
                            generateMoveViewScenarioItem(0, 1f)));
        }

        /// <summary>
        /// Builds one MoveTween per view object that changes only local y, keeping each object's x
        /// and z as read when this method runs. The tweens are grouped in a CompositeItem so all
        /// objects move as one scenario step.
        /// </summary>
        private ISyncScenarioItem generateMoveViewScenarioItem(float y, float duration,
            EaseType easeType = EaseType.Linear)
        {
            var items = new List<ISyncScenarioItem>();
            foreach (var viewObject in viewObjects)
            {
                items.Add(new MoveTween(viewObject,
                        new Vector3(viewObject.transform.localPosition.x, y, viewObject.transform.localPosition.z),
                        duration,
                        easeType, TweenSpace.Local, onComplete: null));
            }
            return new CompositeItem(items);
        }

        /// <summary>
        /// Same grouping as the overload above, but uses the MoveTween overload with no duration or
        /// easing.
        /// </summary>
        private ISyncScenarioItem generateMoveViewScenarioItem(float y)
        {
            var items = new List<ISyncScenarioItem>();
            foreach (var viewObject in viewObjects)
            {
                items.Add(new MoveTween(viewObject,
                        new Vector3(viewObject.transform.localPosition.x, y, viewObject.transform.localPosition.z),
                        TweenSpace.Local, onComplete: null));
            }
            return new CompositeItem(items);
        }
    }
}
