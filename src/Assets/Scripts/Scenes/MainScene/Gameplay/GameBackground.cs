/*
 * Drives the game background: textures and tint from a style, and the boss mode effects. Setting
 * BossMode changes the game theme's playback speed and either starts the background flicker or
 * fades it back to white; the flicker scenario is built in Update whenever boss mode is on and no
 * scenario is stored. The two share the bossModeBgScenario field.
 */
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders;
using Assets.Scripts.CommonImpl.Audio;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay
{
    public class GameBackground : MonoBehaviour
    {
		[SerializeField] private UITexture backgroundPic;
        [SerializeField] private UITexture groundPic;
		[SerializeField] private Color backgroundColor = Color.white;
        [SerializeField] private Color backgroundFadeColor = Color.white;
        /// <summary>
        /// Colors the boss mode flicker cycles through; it must hold at least one color, because
        /// Update indexes it with i % Count.
        /// </summary>
        [SerializeField] private List<Color> bossModeBgColors = new List<Color>();

        private SyncScenario bossModeBgScenario;
        private bool bossMode;

        public bool BossMode
        {
            get {
                return bossMode;
            }
            set {
                // Setting the same value again does nothing, so no scenario restarts.
                if(bossMode == value)
                {
                    return;
                }
                // If the GameTheme track is not found, each audio step becomes null and only the
                // color steps play.
                ArgoAudioSource track = PrefabSingleton<CreepsMusicAudio, CreepsMusicAudio.DpAudioSingletonPrefabPath>.Instance.GetTrack("GameTheme");
                if(value)
                {
                    SyncScenario.Stop(bossModeBgScenario);
                    //start bossmode bg flickering
                    bossModeBgScenario = SyncScenario.Play(bossModeBgScenario, () =>
                    {
                        return new SyncScenario(
                        null == track ? null : new FloatTween(new AudioSourceSpeedProvider(track), 1.1f, 0.3f, EaseType.Linear, TweenType.FloatNumber)
                        );
                    });
                    // Clearing the field lets Update build the color flicker on the next frame,
                    // while the speed tween is left to play.
                    bossModeBgScenario = null;
                }else
                {
                    //stop bossmode bg flickering
                    bossModeBgScenario = SyncScenario.Play(bossModeBgScenario, () =>
                    {
                        // Leaving boss mode plays the track's audio tween to 0, resets its speed
                        // to 1, plays the audio tween to 0.5 and tweens the background to white,
                        // all in order.
                        return new SyncScenario(
                        null == track ? null : new AudioTween(track, 0, 1),
                        null == track ? null : new FloatTween(new AudioSourceSpeedProvider(track), 1, TweenType.FloatNumber),
                        null == track ? null : new AudioTween(track, 0.5f, 1),
                        new ColorTween(backgroundPic, Color.white, 1)
                        );
                    });
                }
                bossMode = value;
            }
        }

        void Awake()
        {
        }

        void Update()
        {
            // Runs only while boss mode is on and no scenario is stored, which the BossMode setter
            // arranges by clearing the field.
            if(bossMode && bossModeBgScenario == null)
            {
                List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>();
                // 25 tweens of 0.15 seconds each, 3.75 seconds in all; with 3 colors the order is
                // c0, c1, c2, c0 and so on.
                for(int i = 0; i < 25; i ++)
                {
                    Color color = bossModeBgColors[i % bossModeBgColors.Count];
                    scenarioItems.Add(new ColorTween(backgroundPic, color, 0.15f));
                }
                bossModeBgScenario = SyncCode.RunScenarioInstance(bossModeBgScenario, () =>
                {
                    return new SyncScenario(scenarioItems);
                });
            }
        }

        public void SetStyle(BackgroundStyle style, bool fade)
        {
            // A null style keeps the current textures, but the tint below is still applied.
            if(null != style)
            {
                backgroundPic.mainTexture = style.BgTexture;
                groundPic.mainTexture = style.GroundTexture;
            }
            backgroundPic.color = fade ? backgroundFadeColor : backgroundColor;
        }
    }
}
