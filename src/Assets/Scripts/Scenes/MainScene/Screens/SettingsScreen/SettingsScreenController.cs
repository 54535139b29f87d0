/*
 * Drives the settings screen. It refreshes the music and sound buttons on show and on an audio
 * click. It fades the coins widget out while showing and back in while hiding, and closes through
 * PopupScreensManager.HidePopup. It keeps the context passed to the show scenario and invokes that
 * context's ClosePopupCallback after a hide that removes it from the stack.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.CommonUI.Buttons;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.SettingsScreen
{
    public class SettingsScreenController : ScreenController
    {
        [SerializeField]
        private MusicButton musicButton;

        [SerializeField]
        private SoundButton soundButton;

        [SerializeField]
        private UIWidget coinsWidget;

        /// <summary>
        /// Replaced on every show; null when the screen is shown without a context.
        /// </summary>
        private SettingsScreenContext context;

        public override ScreenType ScreenType
        {
            get
            {
                return ScreenType.Settings;
            }
        }

        public override object ScreenContext
        {
            get
            {
                return this.context;
            }
        }

        public void OnLanguageButtonClick()
        {
        }

        public void OnNoAdsButtonClick()
        {
        }

        public void OnNotificationsButtonClick()
        {
        }

        public void OnBackButtonClick()
        {
            PopupScreensManager.Instance.HidePopup();
        }

        public void OnAudioButtonClick()
        {
            this.musicButton.Refresh();
            this.soundButton.Refresh();
        }

        protected override void onBeforeShow(bool addtoStack)
        {
            this.musicButton.Refresh();
            this.soundButton.Refresh();
        }

        protected override void onAfterHide(bool removeFromStack)
        {
            // The callback runs only when removeFromStack is true and both the context and its
            // callback are non-null.
            if (removeFromStack && null != this.context)
            {
                if (null != this.context.ClosePopupCallback)
                {
                    this.context.ClosePopupCallback.Invoke();
                }
            }
        }

        public override SyncScenario GenerateShowScenario(object contextObj, bool addToStack)
        {
            // The cast throws InvalidCastException for any other context type, and null is stored
            // as null.
            this.context = (SettingsScreenContext)contextObj;

            return new SyncScenario
            (
                new CompositeItem
                (
                    new AlphaTween(this.coinsWidget, 0f, 0.3f, EaseType.Linear, TweenEndValueType.To),
                    base.GenerateShowScenario(this.context, false)
                )
            );
        }

        public override SyncScenario GenerateHideScenario(bool removeFromStack = false)
        {
            return new SyncScenario
            (
                new CompositeItem
                (
                    new AlphaTween(this.coinsWidget, 1f, 0.2f, EaseType.Linear, TweenEndValueType.To),
                    base.GenerateHideScenario(removeFromStack)
                )
             );
        }
    }
}
