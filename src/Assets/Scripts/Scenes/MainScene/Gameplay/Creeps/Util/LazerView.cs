using System.Collections.Generic;
using System.Linq;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Util
{
    /// <summary>
    /// Raised each time a laser starts firing, carrying the view that fired.
    /// </summary>
    public class LazerShootEvent : Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents.GlobalGameEvent
    {
        public LazerView LazerView;
    }

    public class LazerView : MonoBehaviour
    {
        [SerializeField]
        private GameObject lazerContent;

        [SerializeField]
        private GameObject markContent;

        [SerializeField]
        private BoxCollider lazerCollider;

        private List<UIWidget> markContentWidgets;

        private bool shoot;

        public BoxCollider LazerCollider { get { return lazerCollider; } }

        /// <summary>
        /// Only setting true raises the event; setting false is silent.
        /// </summary>
        public bool Shoot
        {
            get { return shoot; }
            protected set
            {
                shoot = value;

                if (shoot)
                {
                    Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents.GlobalEventManager.Instance.Raise(new LazerShootEvent()
                    {
                        LazerView = this
                    });
                }
            }
        }

        void Awake()
        {
            lazerContent.SetActive(false);
            markContent.SetActive(false);

            // Collected with inactive children included, because markContent is switched off just
            // above.
            markContentWidgets = markContent.GetComponentsInChildren<UIWidget>(true).ToList();
        }

        void Update()
        {
            // Keyboard triggers fire on any active instance, in the editor only.
#if UNITY_EDITOR
            if (Input.GetKeyDown(KeyCode.Space))
            {
                ShowLazerShootWithMark();
            }

            if (Input.GetKeyDown(KeyCode.A))
            {
                ShowLazerMark();
            }
#endif
        }

        private SyncScenario lazerScenario;

        public SyncScenario ShowLazerShootWithMark(float duration = 0.8f)
        {
            // Replaces whatever laser scenario is running on this view; the aim mark is fixed at
            // 0.3s here regardless of duration.
            lazerScenario = SyncCode.RunScenarioInstance(lazerScenario, () =>
            {
                return new SyncScenario(new ISyncScenarioItem[] {
                    generateShowLazerMarkScenario(0.3f),
                    generateShowLazerShotScenario(duration)
                });
            });

            return lazerScenario;
        }

        public SyncScenario ShowLazerShoot(float duration = 0.8f)
        {
            lazerScenario = SyncCode.RunScenarioInstance(lazerScenario, () =>
            {
                return generateShowLazerShotScenario(duration);
            });

            return lazerScenario;
        }


        public SyncScenario ShowLazerMark(float duration = 0.5f)
        {
            lazerScenario = SyncCode.RunScenarioInstance(lazerScenario, () =>
            {
                return generateShowLazerMarkScenario(duration);
            });

            return lazerScenario;
        }


        /// <summary>
        /// Builds the scenario without starting it; the caller runs it, and any previous scenario
        /// on this view is stopped first.
        /// </summary>
        public SyncScenario GenerateShowLazerShotWithMarkScenario(float markDuration = 0.5f, float shootDuration = 1)
        {
            if (lazerScenario != null)
            {
                lazerScenario.Stop();
            }

            lazerScenario = new SyncScenario(new ISyncScenarioItem[] {
                   generateShowLazerMarkScenario(markDuration),
                   generateShowLazerShotScenario(shootDuration)
                });

            return lazerScenario;
        }

        /// <summary>
        /// Stopping the scenario skips its closing step, so Shoot and both contents are cleared
        /// here by hand.
        /// </summary>
        public void Reset()
        {
            if (lazerScenario != null)
            {
                lazerScenario.Stop();
            }

            Shoot = false;
            markContent.SetActive(false);
            lazerContent.SetActive(false);
        }

        private SyncScenario generateShowLazerShotScenario(float duration)
        {
            return new SyncScenario(new ISyncScenarioItem[] {

                   new ActionScenarioItem(() =>
                   {
                       CreepsSoundProvider.PlaySound(SoundType.BossLazerShoot);

                   }),

                   new ActionScenarioItem(() =>
                   {
                       lazerContent.SetActive(true);

                       // Set after the beam is visible so listeners and collider checks see an
                       // active laser.
                       Shoot = true;
                   }),

                   new TimeWaiterScenarioItem(duration),

                   new ActionScenarioItem(() =>
                   {
                       // Both parts are hidden in case the shot ran without a preceding mark step.
                       markContent.SetActive(false);
                       lazerContent.SetActive(false);
                        Shoot = false;
                   })

               });
        }

        private SyncScenario generateShowLazerMarkScenario(float duration)
        {
            return new SyncScenario(new ISyncScenarioItem[] {

                new ActionScenarioItem(() =>
                {
                    CreepsSoundProvider.PlaySound(SoundType.BossLazerAim);
                }),

				new ColorTween(markContentWidgets, new Color(1,1,1,0.3f), TweenEndValueType.To),

                new ScaleTween(markContent, new Vector3(0.1f, 1, 1), TweenEndValueType.To),

                new ActionScenarioItem(() =>
                {
                    markContent.SetActive(true);
                }),

                new CompositeItem( new ISyncScenarioItem[]{

                    new ScaleTween(markContent, new Vector3(0.6f, 1, 1), duration),

                    new ColorTween(markContentWidgets, new Color(1,1,1,0.8f), duration),
                }),

                new ActionScenarioItem(() =>
                {
                    markContent.SetActive(false);
                })

            });
        }
    }
}
