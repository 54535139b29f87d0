/*
 * Drives one falling creep in a Unity scene: it places the creep on a line, runs its life as a
 * chain of scenario items, and reports progress through three one-shot callbacks. RunCreep plays
 * the whole life at once: fly in sideways, pause, fall, pass and hide. Boss creeps split this into
 * two steps. ShowBossCreep places the creep and stores its fall speed and pause, and HideBossCreep
 * later plays one of several endings using those stored values. Visual effects are toggled through
 * optional components and skipped when a component is unassigned. Shrink moves run in a separate
 * content scenario, so they don't replace the lifecycle motion.
 */
using Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Util;
using Assets.PriteLor.Scripts.Core.Structs;
using System;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.PriteLor.Scripts.Core.Collections;

namespace Assets.Scripts.Scenes.MainScene.Creeps
{
    /// <summary>
    /// Base for concrete creep kinds; subclasses supply CreepType, which also serves as the key
    /// when creeps are stored in keyed collections.
    /// </summary>
    public abstract class Creep : MonoBehaviour, ICreepTypeProvider, ICollectionKeyProvider<CreepType>
    {
        [SerializeField]
        private BoxCollider creepCollider;

        [SerializeField]
        private GameObject content;

        [SerializeField]
        private UILabel waveLabel = null;

        [SerializeField]
        private NeonLight neonLight;

        [SerializeField]
        private ShakeWidget shakeWidget;

        [SerializeField]
        private ExplodeEffect explodeEffect;

        [SerializeField]
        private TailWidget tailWidget;

        /// <summary>
        /// Each callback fires at most once per assignment, because the process methods below clear
        /// it after invoking it.
        /// </summary>
        private Action<Creep> startFallCallback;
        private Action<Creep> endFallCallback;
        private Action<Creep> endLifeCallback;

        /// <summary>
        /// Fall speed in world units per second, set by ShowBossCreep and read by HideBossCreep;
        /// RunCreep uses its own local speed, so after RunCreep alone this stays at its initial 1.
        /// </summary>
        private float fallSpeed = 1f;

        /// <summary>
        /// Last requested pause state; PauseCreep compares against it so repeated calls with the
        /// same state do nothing to the scenario.
        /// </summary>
        private bool pause;

        /// <summary>
        /// Scenario for the creep's position and callbacks; every lifecycle method reassigns it,
        /// and PauseCreep pauses or resumes it.
        /// </summary>
        public SyncScenario lifeCicleScenario;

        /// <summary>
        /// Separate scenario for tweens of the content child made by Shrink, so shrinking and
        /// restoring do not overwrite the lifecycle scenario.
        /// </summary>
        private SyncScenario contentScenario;

        private float fallFactor;
        private float fallFactorDelta;
        /// <summary>
        /// Vertical size of one boss cell in the creep's local units, set by ShowBossCreep and used
        /// by Shrink as the row step; it is 0 until ShowBossCreep runs.
        /// </summary>
        private float dyLocal;
        private float fallPause;
        private float fallDuration;

        private ICreepContentMover contentMover;

        public CreepType CollectionKey
        {
            get
            {
                return this.CreepType;
            }
        }

        public abstract CreepType CreepType { get; }

        public int LineIndex { get; protected set; }
        public int WaveIndex { get; protected set; }

        /// <summary>
        /// World-space bounds of the assigned box collider, read fresh on each access.
        /// </summary>
        public Bounds Bounds
        {
            get
            {
                return this.creepCollider.bounds;
            }
        }

        public GameObject Content
        {
            get
            {
                return this.content;
            }
        }

        public GameplayMetrics GameplayMetrics
        {
            get
            {
                return GameController.Instance.GameplayMetrics;
            }
        }

        public Index2 RelativeCoord { get; protected set; }

        /// <summary>
        /// With premanent set, the neon component switches instantly instead of animating; a
        /// missing neon component makes the call do nothing.
        /// </summary>
        public void SetNeon(bool state, bool premanent = false)
        {
            if (null != this.neonLight)
            {
                if (state)
                {
                    this.neonLight.EnableLight(premanent);
                }
                else
                {
                    this.neonLight.DisabelLight(premanent);
                }
            }
        }

        /// <summary>
        /// The delay applies only when enabling; disabling ignores it and switches off
        /// non-permanently.
        /// </summary>
        public void SetNeon(bool state, float delay)
        {
            if (null != this.neonLight)
            {
                if (state)
                {
                    this.neonLight.EnableLight(false, delay);
                }
                else
                {
                    this.neonLight.DisabelLight(false);
                }
            }
        }

        public void Shake(bool state)
        {
            if (null != this.shakeWidget)
            {
                if (state)
                {
                    this.shakeWidget.Shake();
                }
                else
                {
                    this.shakeWidget.StopShake();
                }
            }
        }

        /// <summary>
        /// Starting the explosion ignores premanent; the flag is passed only when stopping.
        /// </summary>
        public void Explode(bool state, bool premanent = false)
        {
            if (null != this.explodeEffect)
            {
                if (state)
                {
                    this.explodeEffect.Play();
                }
                else
                {
                    this.explodeEffect.Stop(premanent);
                }
            }
        }

        public void Tail(bool state, bool premanent = false, float delay = 0f)
        {
        }

        /// <summary>
        /// Moves the content child toward a pivot cell of the boss grid, or back to its rest
        /// position. The target is the cell offset times a cell size of 2 local units wide by
        /// dyLocal high. With the default pivot (4,0) and RelativeCoord (1,2), c is 3 and r is -2,
        /// so the content goes to (6, -2·dyLocal). Permanent variants move instantly; timed ones
        /// wait delay first and then tween linearly.
        /// </summary>
        public void Shrink(bool state, bool premanent = false, float delay = 0f, float? duration = null, Index2? pivot = null)
        {
            if (state)
            {
                Vector2 creepLocalSize = new Vector2(2f, this.dyLocal);
                // Only the pivot's default is supplied here; a caller-given pivot is used as is.
                pivot = pivot ?? new Index2(4, 0);
                int c = pivot.Value.X - this.RelativeCoord.X;
                int r = pivot.Value.Y - this.RelativeCoord.Y;

                // Instant shrink: neon is switched off permanently before the jump, and nothing
                // waits on delay or duration.
                if (premanent)
                {
                    this.contentScenario = SyncScenario.Play(this.contentScenario, () => new SyncScenario(new ISyncScenarioItem[] {
                        new ActionScenarioItem(()=> {
                            this.SetNeon(false, true);
                        }),
                        new Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.MoveTween(this.content, new Vector3(creepLocalSize.x * c, creepLocalSize.y * r), Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, TweenEndValueType.To, null)
                    }));
                }
                else
                {
                    // Timed shrink defaults to one second; restoring below defaults to half a
                    // second.
                    duration = duration ?? 1f;

                    this.contentScenario = SyncScenario.Play(this.contentScenario, () => new SyncScenario(new ISyncScenarioItem[] {
                        new TimeWaiterScenarioItem(delay, true),
                        new ActionScenarioItem(()=> {
                            this.SetNeon(false, true);
                        }),
                        new Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.MoveTween(this.content, new Vector3(creepLocalSize.x * c, creepLocalSize.y * r), duration.Value, EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, TweenEndValueType.To, null)
                    }));
                }
            }
            else
            {
                // Instant restore moves the content back to the local origin without touching the
                // neon; the timed restore turns the neon back on before tweening.
                if (premanent)
                {
                    this.contentScenario = SyncScenario.Play(this.contentScenario, () => new SyncScenario(new ISyncScenarioItem[]
                    {
                        new Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.MoveTween(this.content, Vector3.zero, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, TweenEndValueType.To, null)
                    }));
                }
                else
                {
                    duration = duration ?? 0.5f;

                    this.contentScenario = SyncScenario.Play(this.contentScenario, () => new SyncScenario(new ISyncScenarioItem[]
                    {
                        new TimeWaiterScenarioItem(delay, true),
                        new ActionScenarioItem(()=> {
                            this.SetNeon(true, false);
                        }),
                        new Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.MoveTween(this.content, Vector3.zero, duration.Value, EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, TweenEndValueType.To, null)
                    }));
                }
            }
        }

        /// <summary>
        /// Plays a regular creep's full life in one scenario. Example with fallVector.y = -6,
        /// fallFactor 0.5 and fallDuration 2: the creep starts 3 units down, speed is 6·0.5/(2·0.5)
        /// = 3, so the remaining 3 units take 1 second. The pass time is |PassVector.y|/3 and the
        /// 0.5-unit hide takes about 0.17 seconds. A fallFactor of 0 makes the speed 0/0, which is
        /// NaN in float arithmetic.
        /// </summary>
        public void RunCreep(int lineIndex, int waveIndex, float fallFactor, Action<Creep> startFallCallback, Action<Creep> endFallCallback, Action<Creep> endLifeCallback, float showDuration, float fallPause, float fallDuration, ICreepContentMover contentMover, int dir)
        {
            this.LineIndex = lineIndex;
            this.WaveIndex = waveIndex;

            this.startFallCallback = startFallCallback;
            this.endFallCallback = endFallCallback;
            this.endLifeCallback = endLifeCallback;

            // The start position is set in local space first, because the fall vector is looked up
            // from the resulting world position.
            this.transform.localPosition = this.GameplayMetrics.GetCreepStartPosition(lineIndex);

            Vector3 fallVector = this.GameplayMetrics.GetCreepFallVector(this.transform.position);

            // Starting lower by the unused share of the fall lets a fallFactor below 1 shorten the
            // visible fall while keeping the same speed.
            this.transform.position += fallVector * (1f - fallFactor);

            float fallSpeed = Mathf.Abs(fallVector.y) * fallFactor / (fallDuration *fallFactor);
            float passDuration = (Mathf.Abs(this.GameplayMetrics.PassVector.y) / fallSpeed);

            Vector3 hideVector = new Vector3(0f, -0.5f, 0f);
            float hideDuration = Mathf.Abs(hideVector.y) / fallSpeed;

            // The first item resets every effect, stops any content tween and lets the mover
            // prepare the content. Two moves follow: an instant jump 1000·dir local units sideways
            // and a linear return over showDuration, so the creep slides in from that side. The
            // fall and the content mover's own scenario share one composite item of the same
            // duration. The remaining items fire end-fall, pass the barrier and drop half a unit
            // before end-life.
            this.lifeCicleScenario = SyncScenario.Play(this.lifeCicleScenario,
                ()=> new SyncScenario(new ISyncScenarioItem[]
            {
                new ActionScenarioItem(()=> { this.Tail(false, true); this.SetNeon(false, true); this.Explode(false, true); this.Shake(false); SyncScenario.Stop(this.contentScenario); contentMover.PrepareCreepContent(this.content); }),
                new MoveTween(this.gameObject, new Vector3((float)(1000 * dir), 0, 0), TweenSpace.Local, TweenEndValueType.Shift, null),
                new MoveTween(this.gameObject, new Vector3((float)(-1000 * dir), 0f, 0), showDuration, EaseType.Linear, TweenSpace.Local, TweenEndValueType.Shift, null),

                new TimeWaiterScenarioItem(fallPause,true),

                /// Fall start action
                new ActionScenarioItem(()=>this.processStartFallCallback()),
                new ActionScenarioItem(()=> { this.Tail(true, false, 0.1f);}),
                new CompositeItem(new ISyncScenarioItem[]
                {
                    new MoveTween(this.gameObject,
                        fallVector * fallFactor,
                        fallDuration * fallFactor,
                        EaseType.Linear,
                        TweenSpace.Global,
                        TweenEndValueType.Shift,
                        null),
                    contentMover.GenerateMoveScenario(content, fallDuration * fallFactor)
                 }),
                 new ActionScenarioItem(()=>
                {
                    // End-fall fires before the barrier hook, so listeners know the creep has
                    // landed before subclasses react.
                    this.processEndFallCallback();
                }),

                 new ActionScenarioItem(()=> this.onBarierFall()),

                new MoveTween(this.gameObject,
                    this.GameplayMetrics.PassVector,
                    passDuration,
                    EaseType.Linear,
                    TweenSpace.Global,
                    TweenEndValueType.Shift,
                    null),
                new ActionScenarioItem(()=> this.onBarierPass()),
                new MoveTween(this.gameObject, hideVector, hideDuration, EaseType.Linear, TweenSpace.Global, TweenEndValueType.Shift, null),
                /// Fall end action
                new ActionScenarioItem(()=>
                {
                     // This also fires start-fall if it has not fired yet, then the end-life
                     // listener.
                     this.processEndLifeCallback();
                })
            }));
            // Clears a leftover paused state. If the creep was paused and the new scenario reports
            // IsPause, it is resumed; otherwise only the flag is reset.
            this.PauseCreep(false);
        }

        // horizontal to vertical or multiply
        public void ShowBossCreep(int lineIndex, int waveIndex, float fallFactor, float fallFactorDelta, Index2 showShift, Action<Creep> startFallCallback, Action<Creep> endFallCallback, Action<Creep> endLifeCallback, float showDelay, float fallPause, float fallDuration, ICreepContentMover contentMover, int dir, Index2 relativeCoord, ShowBossCreepMode showMode = ShowBossCreepMode.Fly, float neonDelay = 0)
        {
            // Stores the grid cell and fall parameters that Shrink and HideBossCreep read later,
            // and places the creep like RunCreep. It does not fall yet. No motion is played for
            // show modes outside the two groups below, though the fields are still updated.
            this.RelativeCoord = relativeCoord;

            this.fallFactor = fallFactor;
            this.fallFactorDelta = fallFactorDelta;
            this.fallPause = fallPause;
            this.fallDuration = fallDuration;

            this.contentMover = contentMover;

            this.LineIndex = lineIndex;
            this.WaveIndex = waveIndex;

            this.startFallCallback = startFallCallback;
            this.endFallCallback = endFallCallback;
            this.endLifeCallback = endLifeCallback;

            this.transform.localPosition = this.GameplayMetrics.GetCreepStartPosition(lineIndex);

            Vector3 fallVector = this.GameplayMetrics.GetCreepFallVector(this.transform.position);

            this.transform.position += fallVector * (1f - fallFactor);

            // Same as |fallVector.y|/fallDuration whenever fallFactor is non-zero; kept in the
            // field so HideBossCreep moves at this speed.
            this.fallSpeed = Mathf.Abs(fallVector.y) * fallFactor / (fallDuration * fallFactor);

            // showShift is given in cells of 64 local units, so (1,-2) becomes (64,-128).
            Vector3 showShiftVector = new Vector3(showShift.X * 64, showShift.Y * 64, 0);

            // Converts one fallFactorDelta share of the world fall distance into local units. For
            // example, |−6·0.1| = 0.6 world units at lossyScale.y 0.003 gives 200 local units per
            // row.
            this.dyLocal = Mathf.Abs(fallVector.y * fallFactorDelta) / this.transform.lossyScale.y;

            // Permanent modes snap to the shifted cell with no slide. The object is deactivated
            // while the effects reset, then reactivated in a separate item before the optional
            // delayed neon.
            if (showMode == ShowBossCreepMode.ShowPermanent ||
                showMode == ShowBossCreepMode.ShowPermanentWithNeon ||
                showMode == ShowBossCreepMode.ShowPermanentWithShrink ||
                showMode == ShowBossCreepMode.ShowPermanentWithShrinkAndNeon)
            { 
                this.lifeCicleScenario = SyncScenario.Play(this.lifeCicleScenario,()=> new SyncScenario(new ISyncScenarioItem[]
                {
                    new MoveTween(this.gameObject, showShiftVector, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),
                    new ActionScenarioItem(()=>
                    {
                        this.gameObject.SetActive(false);
                        this.SetNeon(false, true);
                        this.Tail(false, true);
                        this.Explode(false, true);

                        this.Shake(false);
                        // Shrink is always called permanently here, so shrink modes snap to the
                        // pivot and the other modes snap the content back to rest.
                        this.Shrink(ShowBossCreepMode.ShowPermanentWithShrink == showMode ||
                            ShowBossCreepMode.ShowPermanentWithShrinkAndNeon == showMode, true);
                    }),
                    new ActionScenarioItem(()=>
                    {
                        this.gameObject.SetActive(true);

                        if (showMode == ShowBossCreepMode.ShowPermanentWithNeon ||
                            showMode == ShowBossCreepMode.ShowPermanentWithShrinkAndNeon)
                        {
                            this.SetNeon(true, neonDelay);
                        }

                    })
                }));
            }
            else if (showMode == ShowBossCreepMode.Fly || 
                showMode == ShowBossCreepMode.FlyWithNeon || 
                showMode == ShowBossCreepMode.FlyWithShrink)
            {
                 // Fly modes jump 1000·dir sideways while applying the vertical shift, then slide
                 // back by −1000·dir plus the horizontal shift over showDelay. The net
                 // displacement is exactly showShiftVector.
                 this.lifeCicleScenario = SyncScenario.Play(this.lifeCicleScenario,() => new SyncScenario(new ISyncScenarioItem[]
                {
                    //firstly set content to appropriate position
                    new ActionScenarioItem(()=>
                    {
                        this.SetNeon(false, true);
                        this.Tail(false, true);
                        this.Explode(false, true);

                        this.Shake(false);
                        // Only FlyWithShrink snaps the content to the pivot; the other fly modes
                        // reset it to rest.
                        this.Shrink(ShowBossCreepMode.FlyWithShrink == showMode, true);
                    }),

                    new MoveTween(this.gameObject, new Vector3((float)(1000 * dir), showShiftVector.y, 0), Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),
                    new MoveTween(this.gameObject, new Vector3(-1000 * dir + showShiftVector.x, 0, 0), showDelay, EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),

                    // show content
                    new ActionScenarioItem(()=>
                    {
                        // Only FlyWithNeon lights up; FlyWithShrink and Fly stay dark after
                        // arriving.
                        if (showMode == ShowBossCreepMode.FlyWithNeon)
                        {
                            this.SetNeon(true, neonDelay);
                        }
                    })
                }));
            }
        }

        /// <summary>
        /// Plays a boss creep's ending from its current position, using the speed and pause stored
        /// by ShowBossCreep. Each mode fires start-fall, end-fall and end-life in that order, and
        /// the fall modes also call both barrier hooks. An unlisted mode leaves the lifecycle
        /// scenario as it is.
        /// </summary>
        public void HideBossCreep(HideBossCreepMode hideMode)
        {
            Vector3 fallVector = this.GameplayMetrics.GetCreepFallVector(this.transform.position);

            // Durations come from distance over the stored speed. At speed 3, a remaining fall of
            // 6 units takes 2 seconds, so creeps lower on screen land sooner.
            float fallDuration = Mathf.Abs(fallVector.y) / this.fallSpeed;
            float passDuration = (Mathf.Abs(this.GameplayMetrics.PassVector.y) / this.fallSpeed);

            Vector3 hideVector = new Vector3(0f, -0.5f, 0f);
            float hideDuration = Mathf.Abs(hideVector.y) / this.fallSpeed;

            // No motion: the three callbacks fire back to back.
            if (hideMode == HideBossCreepMode.PermanentHide)
            {
                this.lifeCicleScenario = SyncCode.RunScenarioInstance(this.lifeCicleScenario,
                    () => new SyncScenario (new ISyncScenarioItem[]
                    {
                        // Fall start action
                        new ActionScenarioItem(()=>this.processStartFallCallback()),
                        // Fall end action
                        new ActionScenarioItem(()=> { this.processEndFallCallback(); }),
                        new ActionScenarioItem(()=>this.processEndLifeCallback()),
                    })
                );
            }
            else if (hideMode == HideBossCreepMode.Fall)
            {
                this.lifeCicleScenario = SyncCode.RunScenarioInstance(this.lifeCicleScenario,
                    () => new SyncScenario(new ISyncScenarioItem[]
                    {
                        new ActionScenarioItem(()=>{ this.Shrink(false, true);this.Shake(true);this.SetNeon(false); this.Explode(false, true); this.Tail(true, false, 1.5f);}),
                        new TimeWaiterScenarioItem(this.fallPause, true),
                        // Fall start action
                        new ActionScenarioItem(()=>this.processStartFallCallback()),
                        new MoveTween(this.gameObject, fallVector, fallDuration, EaseType.Linear, TweenSpace.Global, TweenEndValueType.Shift, null),
                        // Fall end action
                        new ActionScenarioItem(()=> this.processEndFallCallback()),
                        new ActionScenarioItem(()=> this.onBarierFall()),
                        new MoveTween(this.gameObject, this.GameplayMetrics.PassVector, passDuration, EaseType.Linear, TweenSpace.Global, TweenEndValueType.Shift, null),
                        new ActionScenarioItem(()=> this.onBarierPass()),
                        new MoveTween(this.gameObject, hideVector, hideDuration, EaseType.Linear, TweenSpace.Global, TweenEndValueType.Shift, null),
                        new ActionScenarioItem(()=>this.processEndLifeCallback()),
                    })
                );
            }
            else if (hideMode == HideBossCreepMode.ExplodeAndPermanentHide)
            {
                // Explodes with neon for one second, then stops both, shakes and fires the
                // callbacks without moving.
                this.lifeCicleScenario = SyncCode.RunScenarioInstance(this.lifeCicleScenario,
                    () => new SyncScenario (new ISyncScenarioItem[]
                    {
                        new ActionScenarioItem(()=>{ this.Shrink(false, true); this.Explode(true); this.SetNeon(true); }),
                        new TimeWaiterScenarioItem(1f, true),
                        new ActionScenarioItem(()=>{ this.Explode(false); this.SetNeon(false); this.Shake(true); }),
                        // Fall start action
                        new ActionScenarioItem(()=>this.processStartFallCallback()),
                        // Fall end action
                        new ActionScenarioItem(()=> { this.processEndFallCallback(); }),
                        new ActionScenarioItem(()=>this.processEndLifeCallback()),
                    })
                );
            }
            else if (hideMode == HideBossCreepMode.ExplodeDoubleAndPermanentHide)
            {
                // Like the single explode, with an extra one-second wait after shaking starts;
                // Shake(true) is requested a second time when the explosion stops.
                this.lifeCicleScenario = SyncCode.RunScenarioInstance(this.lifeCicleScenario,
                    () => new SyncScenario (new ISyncScenarioItem[]
                    {
                        new ActionScenarioItem(()=>{ this.Shrink(false, true); this.Explode(true); this.SetNeon(true); }),
                        new TimeWaiterScenarioItem(1f, true),
                        new ActionScenarioItem(()=>{ this.Shake(true); }),
                        new TimeWaiterScenarioItem(1f, true),
                        new ActionScenarioItem(()=>{ this.Explode(false);  this.SetNeon(false); this.Shake(true); }),
                        // Fall start action
                        new ActionScenarioItem(()=>this.processStartFallCallback()),
                        // Fall end action
                        new ActionScenarioItem(()=> { this.processEndFallCallback(); }),
                        new ActionScenarioItem(()=>this.processEndLifeCallback()),
                    })
                );
            }
            else if (hideMode == HideBossCreepMode.ExplodeAndFall)
            {
                // Explodes for one second, then follows the same fall, pass and hide path as the
                // Fall mode.
                this.lifeCicleScenario = SyncCode.RunScenarioInstance(this.lifeCicleScenario,
                    () => new SyncScenario(new ISyncScenarioItem[]
                    {
                        new ActionScenarioItem(()=>{ this.Shrink(false, true); this.Explode(true); this.SetNeon(true); }),
                        new TimeWaiterScenarioItem(1f, true),
                        new ActionScenarioItem(()=>{ this.Explode(false); this.SetNeon(false); this.Shake(true); this.Tail(true, false, 1.5f);}),
                        new TimeWaiterScenarioItem(this.fallPause, true),
                        // Fall start action
                        new ActionScenarioItem(()=>this.processStartFallCallback()),
                        new MoveTween(this.gameObject, fallVector, fallDuration, EaseType.Linear, TweenSpace.Global, TweenEndValueType.Shift, null),
                        // Fall end action
                        new ActionScenarioItem(()=> this.processEndFallCallback()),
                        new ActionScenarioItem(()=> this.onBarierFall()),
                        new MoveTween(this.gameObject, this.GameplayMetrics.PassVector, passDuration, EaseType.Linear, TweenSpace.Global, TweenEndValueType.Shift, null),
                        new ActionScenarioItem(()=> this.onBarierPass()),
                        new MoveTween(this.gameObject, hideVector, hideDuration, EaseType.Linear, TweenSpace.Global, TweenEndValueType.Shift, null),
                        new ActionScenarioItem(()=>this.processEndLifeCallback()),
                    })
                );
            }

            // Runs for every mode, including the unlisted ones, so a paused flag is always
            // cleared.
            this.PauseCreep(false);
        }

        /// <summary>
        /// Ends the creep immediately. The scenario is halted and the start-fall and end-life
        /// listeners fire directly, while end-fall is skipped if it hasn't fired yet.
        /// </summary>
        public void StopCreep()
        {
            if (this.lifeCicleScenario != null)
            {
                this.lifeCicleScenario.Stop();
            }

            this.processStartFallCallback();
            this.processEndLifeCallback();
        }

        /// <summary>
        /// On a hit, the current scenario is replaced by one that only fires end-life. Start-fall
        /// still fires through processEndLifeCallback, while end-fall is skipped if the creep had
        /// not landed.
        /// </summary>
        public void ProcessHit()
        {
            if (this.lifeCicleScenario != null)
            {
                this.lifeCicleScenario.Stop();
            }

            this.lifeCicleScenario = new SyncScenario( new ISyncScenarioItem[]
            {
                new ActionScenarioItem(()=>this.processEndLifeCallback())
            });

            this.lifeCicleScenario.Play();
        }

        /// <summary>
        /// Pausing acts only on a playing scenario and resuming only on a paused one, and both act
        /// only when the state actually changes.
        /// </summary>
        public void PauseCreep(bool state)
        {
            if (this.pause != state)
            {
                if (state)
                {
                    if (null != this.lifeCicleScenario && this.lifeCicleScenario.IsPlaying)
                    {
                        this.lifeCicleScenario.Pause();
                    }
                }
                else
                {
                    if (null != this.lifeCicleScenario && this.lifeCicleScenario.IsPause)
                    {
                        this.lifeCicleScenario.Play();
                    }
                }
            }

            this.pause = state;
        }

        /// <summary>
        /// Snaps every effect off and the content back to rest, then lets the subclass reset its
        /// own state through resetCreep.
        /// </summary>
        public void ResetCreep()
        {
            this.Shrink(false, true);
            this.Shake(false);
            this.SetNeon(false, true);
            this.Explode(false, true);
            this.Tail(false, true);

            this.resetCreep();
        }

        /// <summary>
        /// Subclass hook called at the end of ResetCreep; empty by default.
        /// </summary>
        public virtual void resetCreep()
        {
        }

        /// <summary>
        /// One-shot: the field is cleared even when it was already null, so later calls are
        /// harmless.
        /// </summary>
        private void processStartFallCallback()
        {
            if (null != this.startFallCallback)
            {
                this.startFallCallback(this);
            }

            this.startFallCallback = null;
        }

        private void processEndFallCallback()
        {
            if (null != this.endFallCallback)
            {
                this.endFallCallback(this);
            }

            this.endFallCallback = null;
        }

        /// <summary>
        /// Start-fall runs first, so listeners always see start-fall before end-life, even on paths
        /// with no fall.
        /// </summary>
        private void processEndLifeCallback()
        {
            this.processStartFallCallback();

            if (null != this.endLifeCallback)
            {
                this.endLifeCallback(this);
            }

            this.endLifeCallback = null;
        }

        /// <summary>
        /// Subclass hook called right after end-fall, before the creep moves along PassVector.
        /// </summary>
        protected virtual void onBarierFall()
        {
        }

        /// <summary>
        /// Subclass hook called after the PassVector move, before the final half-unit hide.
        /// </summary>
        protected virtual void onBarierPass()
        { 
        }
    }
}
