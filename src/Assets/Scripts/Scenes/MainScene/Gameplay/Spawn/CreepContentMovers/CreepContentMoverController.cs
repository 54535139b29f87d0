/*
 * Drives one pooled mover marker: its view, its rotation by mover type, its entry and exit
 * animations, and the ICreepContentMover it lends to a creep. Init builds a left and a right
 * content mover once, and both report completion back through this controller to the owner's
 * callback. Show stops any running scenario, stores Factor, type and line, places the object at
 * the creep start position of that line and plays an entry scenario chosen by show type. Hide
 * plays the exit scenario and then runs the given callback, which the owner uses to return the
 * controller to its pool.
 */
using Assets.DravonexFramework.Scripts.Core;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers


{

    public class CreepContentMoverController : MonoBehaviour
    {
        [SerializeField] private GameObject view;
        [SerializeField] private BarierSkinProvider barierSkinProvider;
        private CreepContentMoverType moverType;
        protected GameplayMetrics gameplayMetrics { get { return GameController.Instance.GameplayMetrics; } }

        /// <summary>
        /// Setting the type also rotates the view about z: -45 degrees for MoveLeft and 45 for
        /// MoveRight. Any other value leaves the rotation unchanged.
        /// </summary>
        public CreepContentMoverType MoverType
        {
            get
            {
                return moverType;
            }
            set
            {
                switch (value)
                {
                    case CreepContentMoverType.MoveLeft:
                        view.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, +-45));
                        break;
                    case CreepContentMoverType.MoveRight:
                        view.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 45));
                        break;
                }
                moverType = value;
            }
        }
        /// <summary>
        /// Share of the creep fall used to scale the fall distance and fall time; Show sets it from
        /// showFactor.
        /// </summary>
        public float Factor { get; protected set; }
        public int LineIndex { get; protected set; }
        private System.Action<CreepContentMoverController> onProcessCompliteCallback;
        private SyncScenario viewScenario;

        /// <summary>
        /// MoveLeft yields the left mover, and any other type yields the right one. Each read
        /// copies Factor into PauseFactor.
        /// </summary>
        public ICreepContentMover ContentMover
        {
            get
            {
                var contentMover = moverType == CreepContentMoverType.MoveLeft ? leftContentMover : rightContentMover;
                contentMover.PauseFactor = Factor;
                return contentMover;
            }
        }
        /// <summary>
        /// Set by ContentMovers when this mover is handed to a creep; Show and Hide clear it.
        /// </summary>
        public bool Linked { get; set; }

        private ICreepContentMover leftContentMover;
        private ICreepContentMover rightContentMover;

        /// <summary>
        /// Guards Init so a reused pooled controller keeps the callback and the movers created on
        /// its first Init.
        /// </summary>
        private bool inited = false;

        private void Awake()
        {
            // The view starts hidden and becomes active only inside a show scenario.
            view.SetActive(false);
        }

        public void Init(System.Action<CreepContentMoverController> onProcessCompliteCallback)
        {
            if (!inited)
            {
                this.onProcessCompliteCallback = onProcessCompliteCallback;
                leftContentMover = new LeftCreepContentMover(onProcessComplite);
                rightContentMover = new RightCreepContentMover(onProcessComplite);
                inited = true;
            }
        }

        /// <summary>
        /// Both content movers call this when their scenario ends, and it passes this controller on
        /// to the owner.
        /// </summary>
        private void onProcessComplite()
        {
            onProcessCompliteCallback(this);
        }

        public void Show(CreepContentMoverType moverType, int lineIndex,
        float delay, float duration, CreepContentMoverShowType showType, float showFactor)
        {
            // Stops a scenario still running from an earlier use before the new one is built.
            if (viewScenario != null) { viewScenario.Stop(); }
            Factor = showFactor;
            MoverType = moverType;
            LineIndex = lineIndex;
            Linked = false;
            transform.localPosition = gameplayMetrics.GetCreepStartPosition(lineIndex);
            // Taken at the line's start position, after the object has been moved there.
            Vector3 creepFallVector = gameplayMetrics.GetCreepFallVector(transform.position);

            switch (showType)
            {
                case CreepContentMoverShowType.FromTopLeft:
                case CreepContentMoverShowType.FromTopRight:
                    {
                        // The object is shifted sideways by 1000 local units, then the view
                        // appears and fades in. It slides back over delay, then falls by Factor of
                        // the fall vector's y over duration*Factor in global space.
                        int dir = showType == CreepContentMoverShowType.FromLeft ? 1 : -1;

                        creepFallVector = new Vector3(0, creepFallVector.y * Factor, 0);
                        viewScenario = new SyncScenario(new ISyncScenarioItem[]
                        {
                            new MoveTween(gameObject,new Vector3(1000,0,0)*dir, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),
                            new ActionScenarioItem(() =>

                            {
                                view.SetActive(true);
                            }),
                            new AlphaTween((object)view,1,Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.To),
                            new MoveTween(gameObject,new Vector3(-1000,0,0)*dir, delay, Assets.DravonexFramework.Scripts.Core.Tween.EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),
                            new MoveTween(gameObject, creepFallVector,duration*Factor, Assets.DravonexFramework.Scripts.Core.Tween.EaseType.Linear,Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Global,Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),
                        });
                        viewScenario.Play();
                    }
                    break;
                case CreepContentMoverShowType.FromLeft:
                case CreepContentMoverShowType.FromRight:
                    {
                        int dir = showType == CreepContentMoverShowType.FromLeft ? 1 : -1;                        

                        // The object is placed straight away Factor of the way down the fall; for
                        // example, a fall vector y of -800 with Factor 0.5 moves it by -400. It
                        // then appears, is shifted 1000*dir sideways and slides back over delay,
                        // without falling further.
                        transform.position = transform.position + new Vector3(0, creepFallVector.y * Factor, 0);
                        viewScenario = new SyncScenario(new ISyncScenarioItem[]
                        {
                            new ActionScenarioItem(() =>
                            {
                                view.SetActive(true);
                            }),
                            new AlphaTween((object)view, 1, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.To),
                            new MoveTween(gameObject,new Vector3(1000*dir,0,0), Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),
                            new MoveTween(gameObject,new Vector3(-1000*dir,0,0), delay, Assets.DravonexFramework.Scripts.Core.Tween.EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),
                        });
                        viewScenario.Play();
                    }
                    break;
            }
        }

        /// <summary>
        /// Nudges 20 units and then moves 1000 units in the same direction, toward negative x for
        /// MoveRight and positive x otherwise, while fading to 0 over 0.4. Only after that is the
        /// view deactivated and the callback run.
        /// </summary>
        public void Hide(System.Action callback)
        {
            Linked = false;
            // The running viewScenario is passed to SyncCode.RunScenarioInstance together with a
            // factory for the exit scenario. The result replaces the stored scenario, so a later
            // Show can stop it.
            viewScenario = SyncCode.RunScenarioInstance(viewScenario, () => new SyncScenario(new ISyncScenarioItem[]
            {
                new MoveTween(this.gameObject, new Vector3(MoverType == CreepContentMoverType.MoveRight?-20:20, 0, 0), 0.15f,
                Assets.DravonexFramework.Scripts.Core.Tween.EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local,Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),
                new CompositeItem(new ISyncScenarioItem[]
                {
                    new MoveTween(this.gameObject, new Vector3(MoverType == CreepContentMoverType.MoveRight?-1000:1000, 0, 0), 0.8f,
                    Assets.DravonexFramework.Scripts.Core.Tween.EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local,Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.Shift),//бар улетает
                    new AlphaTween((object)view, 0, 0.4f, Assets.DravonexFramework.Scripts.Core.Tween.EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.To),
                }),
                new ActionScenarioItem(()=>
                {
                    view.SetActive(false);
                }),
                new ActionScenarioItem(callback),
            }));
        }
    }
}
