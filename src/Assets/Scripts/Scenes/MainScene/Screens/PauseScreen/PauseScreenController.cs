/*
 * Runs the pause popup, which PopupScreensManager shows and hides through GenerateShowScenario and
 * GenerateHideScenario. Showing stores the PauseScreenContext and clears its GameOver flag. Hiding
 * plays the base hide, then a countdown unless GameOver is set, then calls the context's
 * ClosePopupCallback. The back button sets GameOver before hiding, so the countdown and callback
 * are skipped. The play button hides with GameOver still false, so both run.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.CommonUI.Buttons;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using DravonexFramework;

namespace Assets.Scripts.Scenes.MainScene.Screens.PauseScreen
{
    public class PauseScreenController : ScreenController
    {
        [SerializeField] private CountdownWidget countdownWidget;
        [SerializeField] private MusicButton musicButton;
        [SerializeField] private SoundButton soundButton;
        [SerializeField] private GameObject playButton;

        private PauseScreenContext context;

        private SyncScenario countdownScenario;

        public override ScreenType ScreenType
        {
            get { return ScreenType.Pause; }
        }

        public override object ScreenContext
        {
            get { return context; }
        }

        #region Button click

        /// <summary>
        /// GameOver must be set before HidePopup, because HidePopup builds the hide scenario at
        /// once and that scenario reads the flag when it is built. The main screen then switches to
        /// the level list.
        /// </summary>
        public void OnBackButtonClick()
        {
            context.GameOver = true;

            PopupScreensManager.Instance.HidePopup();
            ScreensManager.Instance.ShowScreen(ScreenType.Levels);
        }

        public void OnSettingsButtonClick()
        {
            PopupScreensManager.Instance.ShowPopup(ScreenType.Settings);
        }

        /// <summary>
        /// GameOver is still false here, so the hide scenario plays GenerateTimerScenario(3, 0.5f)
        /// and then calls ClosePopupCallback.
        /// </summary>
        public void OnPlayButtonClick()
        {
            PopupScreensManager.Instance.HidePopup();
            CreepsSoundProvider.PlaySound(SoundType.GamePauseOff);
        }

        /// <summary>
        /// Refreshes both audio buttons, not only the one that was clicked.
        /// </summary>
        public void OnAudioButtonClick()
        {
            musicButton.Refresh();
            soundButton.Refresh();
        }

        #endregion

        /// <summary>
        /// Runs on every show: it re-reads the audio button state and re-enables the play button.
        /// </summary>
        protected override void onBeforeShow(bool addtoStack)
        {
            musicButton.Refresh();
            soundButton.Refresh();
            playButton.SetActive(true);
        }

        /// <summary>
        /// The cast needs a non-null PauseScreenContext, because the next line writes to it.
        /// GameOver is reset so that an earlier back-button exit does not carry over. The base call
        /// always gets false for addToStack, whatever argument came in.
        /// </summary>
        public override SyncScenario GenerateShowScenario(object contextObj, bool addToStack)
        {
            context = (PauseScreenContext) contextObj;
            context.GameOver = false;

            return base.GenerateShowScenario(context, false);
        }

        /// <summary>
        /// PopupScreensManager calls this while it builds its item list, so the countdown choice
        /// reads GameOver at that moment. The callback's checks run later, after the countdown.
        /// When GameOver is true, null is passed where the countdown would be.
        /// </summary>
        public override SyncScenario GenerateHideScenario(bool removeFromStack)
        {
            return new SyncScenario(
                    base.GenerateHideScenario(removeFromStack),

                    !context.GameOver ? countdownWidget.GenerateTimerScenario(3, 0.5f) : null,
                    new ActionScenarioItem(() =>
                    {
                        // removeFromStack is true only when HidePopup pops this popup. When
                        // ShowPopup covers it with another popup, such as Settings, it passes
                        // false, so the callback does not fire.
                        if (removeFromStack && context != null && context.ClosePopupCallback != null && !context.GameOver)
                        {
                            context.ClosePopupCallback();
                        }
                    }));
        }
    }
}
