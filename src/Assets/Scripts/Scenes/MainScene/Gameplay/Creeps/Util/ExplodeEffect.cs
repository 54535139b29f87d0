/*
 * Plays an explosion on a sprite animation. All sequences are started through SyncScenario.Play
 * with the same scenario field. Play hides the sprite, picks a random scale, waits a random delay
 * of 0 to 0.3s, then shows the animation from its first frame. It fades the sprite in over 0.2s
 * and plays the explode sound at that point and again 0.5s later. Stop hides the sprite, at once
 * when permanent and with a 0.2s fade otherwise. Awake calls the permanent form so the effect
 * starts hidden.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Util
{
    public class ExplodeEffect : MonoBehaviour
    {
        /// <summary>
        /// Candidate start delays. One is picked per Play, so effects started together go off
        /// staggered.
        /// </summary>
        private static readonly List<float> pauseShufle = new List<float> { 0f, 0.1f, 0.2f, 0.3f };

        [SerializeField]
        private UISpriteAnimation spriteAnimation;

        private SyncScenario explodeScenario;

        void Awake()
        {
            Stop(true);
        }

        public void Play()
        {
            // Picked once per call and used for all three axes, so the sprite scales uniformly
            // between 0.05 and 0.08.
            float scale = UnityEngine.Random.Range(0.05f, 0.08f);

            explodeScenario = SyncScenario.Play(explodeScenario, () =>
            {
                SyncScenario scenario = new SyncScenario(new ISyncScenarioItem[] {

                    new AlphaTween(spriteAnimation, 0, TweenEndValueType.To),

                    new ScaleTween(this.gameObject, new Vector3(scale, scale, scale), TweenEndValueType.To),

                    new TimeWaiterScenarioItem(RandomHelper.GetRandomElement<float>(pauseShufle)),

                    new ActionScenarioItem(() =>
                    {
                        // The object is switched on only after its alpha was set to 0, so it
                        // appears invisible and then fades in.
                        spriteAnimation.gameObject.SetActive(true);
                        CreepsSoundProvider.PlaySound(SoundType.BossExplode);
                    }),

                    new ActionScenarioItem(() =>
                    {
                        // Resetting to frame 0 makes every explosion show its animation from the
                        // beginning.
                        spriteAnimation.frameIndex = 0;
                    }),

                   new AlphaTween(spriteAnimation, 1.0f, 0.2f, EaseType.Linear, TweenEndValueType.To),

                   new TimeWaiterScenarioItem(0.5f),

                  new ActionScenarioItem(() =>
                   {
                        CreepsSoundProvider.PlaySound(SoundType.BossExplode);

                   })

               });

                return scenario;
            });
        }

        public void Stop(bool permanent = false)
        {
            if (permanent)
            {
                explodeScenario = SyncScenario.Play(explodeScenario, () =>
                {
                    SyncScenario scenario = new SyncScenario(new ISyncScenarioItem[] {

                     new AlphaTween(spriteAnimation, 0, TweenEndValueType.To),

                     new ActionScenarioItem(() => {

                        spriteAnimation.gameObject.SetActive(false);
					 })

                   });

                    return scenario;
                });
            }
            else
            {
                // Unlike the permanent branch, alpha fades over 0.2s before the object is switched
                // off.
                explodeScenario = SyncScenario.Play(explodeScenario, () =>
                {
                    SyncScenario scenario = new SyncScenario(new ISyncScenarioItem[] {

                     new AlphaTween(spriteAnimation, 0, 0.2f, EaseType.Linear, TweenEndValueType.To),

                     new ActionScenarioItem(() => {

                        spriteAnimation.gameObject.SetActive(false);
					 })

                   });

                    return scenario;
                });
            }
        }
    }
}
