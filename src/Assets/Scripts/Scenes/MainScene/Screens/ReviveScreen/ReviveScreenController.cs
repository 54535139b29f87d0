/*
 * Drives the revive popup. Its bar shrinks over three seconds, and if the player has not chosen by
 * then, game over is chosen automatically. A successful rewarded ad closes the popup and sends the
 * AdsForRevive advice. The game-over path, from the button or from the timer, sets GameOver,
 * closes the popup, sends the GameOver advice and shows the game over screen. ReviveScreenContext
 * carries the callback that the hide scenario invokes after a countdown when the player revives.
 */
using System;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.ReviveScreen
{
    public class ReviveScreenContext
    {
        /// <summary>
        /// GameOver starts false here, and the controller also resets it on every show.
        /// </summary>
        public ReviveScreenContext(Action callback)
        {
            ClosePopupCallback = callback;
            GameOver = false;
        }

        /// <summary>
        /// Only the constructor or a subclass can replace the callback.
        /// </summary>
        public Action ClosePopupCallback { get; protected set; }

        public bool GameOver { get; set; }
    }

    public class ReviveScreenController : ScreenController
    {
        [SerializeField] private CountdownWidget countdownWidget;

        [SerializeField] private UISprite barBackground;

        [SerializeField] private UISprite barForeground;

        private ReviveScreenContext context;

        private SyncScenario autoChooseScenario;

        private Vector2 barStartSize;

        private Vector2 barEndSize;

        public override ScreenType ScreenType
        {
            get { return ScreenType.Revive; }
        }

        public override object ScreenContext
        {
            get { return context; }
        }

        /// <summary>
        /// Sizes are read once. The start width comes from the background and the height from the
        /// foreground, so the full bar matches the background width. The end width is fixed at 70.
        /// </summary>
        private void Awake()
        {
            barStartSize = new Vector2(barBackground.width, barForeground.height);
            barEndSize = new Vector2(70f, barForeground.height);
        }

        /// <summary>
        /// The cast needs a ReviveScreenContext. The scenario snaps the bar back to full size,
        /// plays the base show with a null context, and only after that starts the auto-choose
        /// timer.
        /// </summary>
        public override SyncScenario GenerateShowScenario(object contextObj, bool addToStack)
        {
            context = (ReviveScreenContext)contextObj;
            context.GameOver = false;

            return new SyncScenario(
                new SizeTween(barForeground, barStartSize),
                base.GenerateShowScenario(null, false),
                new ActionScenarioItem(() =>
                {
                    autoChooseScenario = SyncCode.RunScenarioInstance(autoChooseScenario, generateAutoChooseScenario);
                }));
        }

        public override SyncScenario GenerateHideScenario(bool removeFromStack)
        {
            // Computed once, when HidePopup builds the hide scenario, so GameOver must be set
            // before HidePopup is called.
            bool revive = context != null && context.ClosePopupCallback != null && !context.GameOver;

            return new SyncScenario(
                    base.GenerateHideScenario(removeFromStack),

                    revive ? countdownWidget.GenerateTimerScenario(3, 0.5f) : null,
                    new ActionScenarioItem(() =>
                    {
                        // The callback fires only on a real removal, and only after the countdown
                        // has played.
                        if (removeFromStack && revive)
                        {
                            context.ClosePopupCallback();
                        }
                    }));
        }

        /// <summary>
        /// Stops the auto-choose timer so it cannot choose game over while the ad plays, then
        /// reuses the same field for the ad scenario. The popup closes only if the ad reports
        /// success. On failure the popup stays open with the timer stopped.
        /// </summary>
        public void OnReviveButtonClick()
        {
            if (autoChooseScenario != null)
            {
                autoChooseScenario.Stop();
            }

            autoChooseScenario = SyncCode.RunScenarioInstance(autoChooseScenario, () =>
                new SyncScenario(
                    new AsyncOperationScenarioItem(
                        Singleton<CreepAdsManager>.Instance.ShowRewardedAds((success) =>
                        {
                            if (success)
                            {
                                // GameOver is false here, so the hide plays the countdown and then
                                // calls ClosePopupCallback.
                                PopupScreensManager.Instance.HidePopup(); //close revive screen
                                AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.AdsForRevive);
                            }
                        }))));
        }

        /// <summary>
        /// This is also the final action of the auto-choose timer, where Stop is called on the
        /// scenario that is invoking it. GameOver is set before HidePopup so that the hide skips
        /// the countdown and the callback.
        /// </summary>
        public void OnGameOverButtonClick()
        {
            if (autoChooseScenario != null)
            {
                autoChooseScenario.Stop();
            }

            context.GameOver = true;
            PopupScreensManager.Instance.HidePopup();

            AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.GameOver, Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition, GameController.Instance.SessionData);
            ScreensManager.Instance.ShowScreen(ScreenType.GameOver,
                new GameOverScreenContext(false, GameController.Instance.SessionData.Stars));

            CreepsSoundProvider.PlaySound(SoundType.GameOver);
        }

        /// <summary>
        /// Shrinks the bar to barEndSize over 3 seconds, then runs the game-over choice.
        /// </summary>
        private SyncScenario generateAutoChooseScenario()
        {
            return new SyncScenario(
                new SizeTween(barForeground, barEndSize, 3f),
                new ActionScenarioItem(OnGameOverButtonClick));
        }
    }
}
