/*
 * Runs the tutorial overlay for the barrier gate: hint messages, a tap marker, a finger prompt,
 * and a tap collider whose presses can move the gate. Awake hides the UI and stores the widget in
 * Instance. While SaveMode is on, Update checks each frame whether a dangerous creep touches a
 * warning collider, but only when no scenario is running. On a hit it pauses the game, shows the
 * pass hint and the marker, and waits for a TeachingColliderClickEvent, which
 * OnTeachingColliderTap raises. GenerateFingerClickScenario builds a separate prompt that waits
 * for the FingerClickEvent raised by OnFingerClick.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using System;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;

namespace Assets.Scripts.Scenes.MainScene.UI.Teaching
{
    public class TeachingWidget : MonoBehaviour
    {
        [SerializeField]
        private GameObject tapToMoveMessage;

        [SerializeField]
        private GameObject tapToPassMessage;

        [SerializeField]
        private GameObject rulesMessage;

        [SerializeField]
        private GameObject tapMarker;

        [SerializeField]
        private GameObject finger;

        [SerializeField]
        private GameObject collider;

        [SerializeField]
        private BarierController barier;

        [SerializeField]
        private BoxCollider barierMoveBlockCollider;

        [SerializeField]
        private List<BoxCollider> barierWarningCollider;

        [SerializeField]
        private CreepsPoolController creepPool;

        /// <summary>
        /// Holds the current save-mode scenario. Update starts a new one only when this is null or
        /// complete, so only one pause prompt runs at a time.
        /// </summary>
        private SyncScenario techingScenario = null;

        /// <summary>
        /// Assigned in Awake. It stays null until then and afterwards points to the most recently
        /// awakened widget.
        /// </summary>
        public static TeachingWidget Instance = null;

        /// <summary>
        /// When false, collider taps still raise the click event but do not move the gate. The save
        /// scenario clears it while the hint appears and sets it again before it waits for a tap.
        /// </summary>
        public bool ProcessBarierMode { get; set; }

        /// <summary>
        /// Turns on the per-frame danger check in Update.
        /// </summary>
        public bool SaveMode { get; set; }

        /// <summary>
        /// True when any taken creep's bounds intersect the move-block collider. result is set on
        /// the first hit, and after that hit the callback returns false instead of true.
        /// </summary>
        public bool BrierMoveBlock
        {
            get
            {
                bool result = false;
                creepPool.ForeachTaken(creep =>
                {
                    if (barierMoveBlockCollider.bounds.Intersects(creep.Bounds))
                    {
                        result = true;
                        return false;
                    }
                    return true;
                });

                return result;
            }
        }

        /// <summary>
        /// True only when a creep of a dangerous type, as CreepTypeUtils judges it, intersects one
        /// of the warning colliders. Creeps that are not dangerous are ignored even when they
        /// overlap.
        /// </summary>
        public bool IsWarningColliderCollision
        {
            get
            {
                bool result = false;
                creepPool.ForeachTaken(creep =>
                {
                    if (CreepTypeUtils.IsDangerousCreepType(creep.CreepType))
                    {
                        foreach (BoxCollider collider in barierWarningCollider)
                        {
                            if (collider.bounds.Intersects(creep.Bounds))
                            {
                                result = true;
                                return false;
                            }
                        }
                    }
                    return true;
                });

                return result;
            }
        }

        void Awake()
        {
            // Starts with every message and the marker hidden and the tap collider off. The finger
            // is hidden separately, because HideUI does not touch it.
            HideUI();
            SetColliderState(false);

            ProcessBarierMode = true;
            finger.SetActive(false);

            Instance = this;
        }

        void Update()
        {
            if (SaveMode)
            {
                // A new danger check runs only when no save scenario exists yet or the previous
                // one has finished.
                if (techingScenario == null || techingScenario.IsComplete())
                {
                    if (IsWarningColliderCollision)
                    {
                        // RunScenarioInstance receives the previous instance and a factory for the
                        // new one. The result is stored so later frames see this scenario running.
                        techingScenario = SyncCode.RunScenarioInstance(techingScenario, () =>
                        {
                            return new SyncScenario(
                                new ActionScenarioItem(() =>
                                {
                                    GameController.Instance.SetPause(true);
                                }),

                                new ActionScenarioItem(() =>
                                {
                                    // Gate moves are held off while the hint and the marker appear
                                    // over the two half-second waits.
                                    ProcessBarierMode = false;
                                }),

                                new ActionScenarioItem(() =>
                                {
                                    ShowTapToPassMessage();
                                }),

                                new TimeWaiterScenarioItem(0.5f, true),

                                new ActionScenarioItem(() =>
                                {
                                    // ShowFinger activates tapMarker, not the finger object.
                                    ShowFinger();
                                }),

                                new TimeWaiterScenarioItem(0.5f, true),

                                new ActionScenarioItem(() =>
                                {
                                    // Taps are accepted again just before the wait, so the tap
                                    // that ends the wait can also move the gate.
                                    ProcessBarierMode = true;
                                }),

                                new GlobalEventConditionWaiter<TeachingColliderClickEvent>((e) => true),

                                new ActionScenarioItem(() =>
                                {
                                    HideUI();
                                }),

                                new ActionScenarioItem(() =>
                                {
                                    // Unpausing waits until after the tap, so the game stays
                                    // paused until the player acts.
                                    GameController.Instance.SetPause(false);
                                })
                            );
                        });
                    }
                }
            }
        }

        public void OnTeachingColliderTap()
        {
            if (ProcessBarierMode)
            {
                // The gate moves when nothing blocks the move-block area, or when a dangerous
                // creep is at a warning collider even though that area is occupied.
                if (!BrierMoveBlock || IsWarningColliderCollision)
                {
                    barier.MoveGate(true);
                }
            }

            // Raised on every press, whether or not the gate moved, so a waiting scenario resumes
            // even while ProcessBarierMode is false.
            GlobalEventManager.Instance.Raise(new TeachingColliderClickEvent());
        }

        public void OnFingerClick()
        {
            GlobalEventManager.Instance.Raise(new FingerClickEvent());
        }

        public void ShowTapToMoveMessage()
        {
            tapToMoveMessage.SetActive(true);
        }

        public void ShowTapToPassMessage()
        {
            tapToPassMessage.SetActive(true);
        }

        public void ShowRulesMessage()
        {
            rulesMessage.SetActive(true);
        }

        /// <summary>
        /// ShowFinger and HideFinger toggle only tapMarker. The finger object is shown and hidden
        /// by the scenario from GenerateFingerClickScenario.
        /// </summary>
        public void ShowFinger()
        {
            tapMarker.SetActive(true);
        }

        public void HideFinger()
        {
            tapMarker.SetActive(false);
        }

        /// <summary>
        /// Hides the three messages and the tap marker, but leaves the finger and the collider as
        /// they are.
        /// </summary>
        public void HideUI()
        {
            tapToMoveMessage.SetActive(false);
            tapToPassMessage.SetActive(false);
            rulesMessage.SetActive(false);
            tapMarker.SetActive(false);
        }

        public void SetColliderState(bool state)
        {
            collider.SetActive(state);
        }

        /// <summary>
        /// Builds a prompt that moves the finger over targetObject plus offset and enables the tap
        /// collider. It fades the finger in, holds for one second, then waits for OnFingerClick
        /// before it fades out, hides the finger, disables the collider and calls clickCallback.
        /// Nothing happens until the caller runs the returned scenario.
        /// </summary>
        public SyncScenario GenerateFingerClickScenario(GameObject targetObject, Vector3 offset, Action clickCallback)
        {
            return new SyncScenario(
                new ActionScenarioItem(() =>
                {
                    // The target's position is read when this item runs, not when the scenario is
                    // built.
                    Vector3 initialPosition = targetObject.GetCameraRelativePositionVector();
                    finger.SetCameraRelativePositionVector(initialPosition);
                    // The offset is added in local space, after the camera-relative placement.
                    finger.transform.localPosition += offset;

                    SetColliderState(true);
                }),

                new AlphaTween(finger, 0.0f, TweenEndValueType.To),

                new ActionScenarioItem(() =>
                {
                    // Alpha was set to zero just before this, so the finger does not flash at full
                    // opacity when it becomes active.
                    finger.SetActive(true);
                }),

                new AlphaTween(finger, 1, 0.5f, EaseType.Linear, TweenEndValueType.To),

                new TimeWaiterScenarioItem(1.0f, true),

                new GlobalEventConditionWaiter<FingerClickEvent>((e) => true),

                new AlphaTween(finger, 0f, 0.2f, EaseType.Linear, TweenEndValueType.To),

                new ActionScenarioItem(() =>
                {
                    finger.SetActive(false);
                }),

                new ActionScenarioItem(() =>
                {
                    SetColliderState(false);
                }),

                new ActionScenarioItem(clickCallback)
            );
        }
    }
}
