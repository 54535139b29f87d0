/*
 * Runs the gatcha spin screen. The player pays the server-configured spin cost, then an animated
 * sequence picks a skin, adds it to the player's unlocked skins and shows it in the win popup. The
 * first spin animates the gatcha widget itself, while later spins slide the win popup out and back
 * in. Only one sequence runs at a time: gatchaScenario is both the running sequence and the Busy
 * guard that blocks new spins and the back button.
 */
using System;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.Models.GameScenarios;
using Assets.Scripts.Common.Models.Skins.SkinExtradition.SkinExtraditionImpl;
using Assets.Scripts.Common.Models.Spins.Impl;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Players;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GatchaScreen
{
    /// <summary>
    /// Show context whose back screen and close callback are stored and exposed through
    /// ScreenContext.
    /// </summary>
    public class GatchaScreenContext
    {
        public GatchaScreenContext(ScreenType backScreenType, Action callback)
        {
            BackScreenType = backScreenType;
            ClosePopupCallback = callback;
        }

        public ScreenType BackScreenType { get; protected set; }

        public Action ClosePopupCallback { get; protected set; }
    }

    public class GatchaScreenController : ScreenController
    {
        [SerializeField]
        private ParticleSystem              confettiParticles;

        [SerializeField]
        private SkinWinPopup                skinWinPopup;

        [SerializeField]
        private GameObject                  gatchaWidgetPopup;

        [SerializeField]
        private GameObject                  gatchaWidget;

        [SerializeField]
        private List<UILabel>               costLabels;

        /// <summary>
        /// The current spin sequence. It drives Busy and is handed back to
        /// SyncCode.RunScenarioInstance for each new spin.
        /// </summary>
        private SyncScenario    gatchaScenario;
        private GatchaScreenContext  context;

        /// <summary>
        /// Source of locked skins for getLockedSkin. The spinable item decides between locked and
        /// owned skins when GameScenario.TakeGatchaSpin returns null.
        /// </summary>
        private GatchaSkinExtradition       gatchaSkinExtradition = new GatchaSkinExtradition();
        private GatchaSpinableItem          gatchaSpinableItem    = new GatchaSpinableItem();

        public override ScreenType ScreenType
        {
            get
            {
                return ScreenType.Gatcha;
            }
        }
        public bool Busy
        {
            get
            {
                // False before the first spin and again once that spin's sequence completes.
                return gatchaScenario != null && !gatchaScenario.IsComplete();
            }
        }
        public override object ScreenContext
        {
            get
            {
                return context;
            }
        }

        private void Awake()
        {
            // The win popup starts hidden until a spin shows it.
            skinWinPopup.Hide();
        }

        public override SyncScenario GenerateShowScenario(object contextObj, bool addToStack)
        {
            // This is a soft cast, so a context of another type leaves context null.
            context = contextObj as GatchaScreenContext;
            return new SyncScenario(
                    new ActionScenarioItem(() =>
                    {
                        // Undoes the first-spin animation, which rotates the widget, scales it to
                        // 2, moves it to y -250 and fades it out. Without this reset, a reopened
                        // screen would show the widget invisible.
                        gatchaWidget.GetComponent<UIWidget>().alpha = 1f;
                        gatchaWidget.transform.localScale = new Vector3(1f, 1f, 1f);
                        gatchaWidget.transform.localPosition = new Vector3(0f, -425f, 0f);
                        gatchaWidget.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        gatchaWidget.SetActive(true);
                        gatchaWidgetPopup.SetActive(true);
                        skinWinPopup.Hide();

                        // The cost labels are refreshed from the server config on each show.
                        string cost = string.Format("{0}", ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.GatchaSpinCost);
                        foreach (UILabel label in costLabels)
                            label.text = cost;
                    }),
                    base.GenerateShowScenario(contextObj, false)
                );
        }

        public void OnStartButtonClick(bool first)
        {
            // Clicks made while a spin is running are dropped without charging.
            if (Busy)
                return;
            
            Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;

            GameConfig gameConfig = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig;
            // Coins are deducted before the sequence starts. With 120 coins and a cost of 100 the
            // player keeps 20 and the spin runs; with 80 coins nothing happens.
            if (player.Coins >= gameConfig.GatchaSpinCost)
            {
                player.Coins -= gameConfig.GatchaSpinCost;
                // first selects the widget spin animation; otherwise the win popup swap plays.
                gatchaScenario = SyncCode.RunScenarioInstance(gatchaScenario, () => generateGatchaScenario(first));
            }
        }
        public void OnBackButtonClick()
        {
            // Leaving the screen is blocked while a spin is running.
            if (Busy)
            {
                return;
            }

            skinWinPopup.Hide();
            ScreensManager.Instance.ShowScreen(ScreenType.GameOver);
        }
        public void OnSettingButtonClick()
        {
            PopupScreensManager.Instance.ShowPopup(ScreenType.Settings);
        }

        private SyncScenario generateGatchaScenario(bool first)
        {
            SyncScenario scenario;
            Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            
            // The confetti starts when the sequence is built, not when it runs.
            confettiParticles.Play();
            if (first)
            {
                // First spin: the popups hide. Then, inside the CompositeItem, the widget rotates
                // 750 degrees, doubles in scale and moves to y -250 over 1.5 seconds, while fading
                // out from 0.6 to 0.9 seconds. The skin is chosen at 0.5 seconds.
                scenario = new SyncScenario(
                        new ActionScenarioItem(() =>
                        {
                            skinWinPopup.Hide();
                            gatchaWidgetPopup.SetActive(false);
                            CreepsSoundProvider.PlaySound(SoundType.GatchaPlay);
                        }),
                        new CompositeItem(
                            new RotationTween(gatchaWidget, new Vector3(0f, 0f, 750f), 1.5f, EaseType.QuadIn, TweenSpace.Local),
                            new ScaleTween(gatchaWidget, new Vector3(2f, 2f, 2f), 1.5f),
                            new MoveTween(gatchaWidget, new Vector3(0f, -250f, 0f), 1.5f, EaseType.Linear, TweenSpace.Local),
                            new SyncScenario(
                                    new TimeWaiterScenarioItem(0.6f),
                                    new AlphaTween(gatchaWidget, 0f, 0.3f)
                                ),
                            new SyncScenario(
                                    new TimeWaiterScenarioItem(0.5f),
                                        new ActionScenarioItem(() =>
                                        {
                                            SkinType skinType;
                                            // A non-null TakeGatchaSpin result decides the
                                            // outcome; otherwise Spin(0) does. True picks a locked
                                            // skin, false an owned one.
                                            if (GameScenario.TakeGatchaSpin() ?? gatchaSpinableItem.Spin(0))
                                            {
                                                skinType = getLockedSkin();
                                            }
                                            else
                                            {
                                                skinType = getUnlockedSkin();
                                            }

                                            // Winning a skin the player already owns adds no
                                            // duplicate.
                                            if (!player.UnlockedSkins.Contains(skinType))
                                            {
                                                player.UnlockedSkins.Add(skinType);
                                            }

                                            skinWinPopup.Show(skinType, ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.GatchaSpinCost, true);
                                            CreepsSoundProvider.PlaySound(SoundType.GatchaTakeSkin);
                                        })
                                )
                        )
                    );
            }
            else
            {
                // Later spins: the popup slides right to x 1000 in 0.2 seconds and gets the new
                // skin. It then jumps to x -1000 and slides back to x 0 in 0.3 seconds, so it
                // leaves on the right and re-enters from the left.
                scenario = new SyncScenario(
                        new MoveTween(skinWinPopup, new Vector3(1000f, -18f, 0f), 0.2F, EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local),
                        new ActionScenarioItem(() =>
                        {
                            SkinType skinType;
                            if (GameScenario.TakeGatchaSpin() ?? gatchaSpinableItem.Spin(0))
                                skinType = getLockedSkin();
                            else
                                skinType = getUnlockedSkin();

                            if (!player.UnlockedSkins.Contains(skinType))
                            {
                                player.UnlockedSkins.Add(skinType);
                            }

                            skinWinPopup.Show(skinType, ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.GatchaSpinCost, false);
                        }),

                        new MoveTween(skinWinPopup, new Vector3(-1000f, -18f, 0f), Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local),
                        new ActionScenarioItem(() =>
                        {
                            // The sound plays as the popup starts re-entering, whereas the first
                            // spin plays it as soon as the skin is shown.
                            CreepsSoundProvider.PlaySound(SoundType.GatchaTakeSkin);
                        }),
                        new MoveTween(skinWinPopup, new Vector3(0f, -18f, 0f), 0.3F, EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenSpace.Local)
                    );
            }

            return scenario;
        }
        
        private SkinType getUnlockedSkin()
        {
            Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            // Owned skins are drawn from a shuffled queue that is rebuilt from UnlockedSkins
            // whenever it is empty. Each entry of one shuffle is therefore dequeued before a new
            // shuffle is made.
            if (ListHelper.IsEmpty(player.Gatcha.UnlockedSkinsShuffle))
            {
                player.Gatcha.UnlockedSkinsShuffle = RandomHelper.ShuffleList<SkinType>(player.UnlockedSkins);
            }

            return ListHelper.Dequeue<SkinType>(player.Gatcha.UnlockedSkinsShuffle);
        }
        /// <summary>
        /// Falls back to an owned skin when ExtraditeSkin returns Undefined.
        /// </summary>
        private SkinType getLockedSkin()
        {
            SkinType lockedSkinType = gatchaSkinExtradition.ExtraditeSkin();
            if (SkinType.Undefined == lockedSkinType)
            {
                lockedSkinType = getUnlockedSkin();
            }

            return lockedSkinType;
        }
    }
}
