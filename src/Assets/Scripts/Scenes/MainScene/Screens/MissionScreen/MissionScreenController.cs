/*
 * Drives a popup that shows a daily-word widget, a week-award widget or both, together with hint
 * objects, depending on the award unlock flag and how much the player has played.
 * GenerateShowScenario runs first. It stores the context and builds the show sequence: the base
 * show, then an optional finger-tap tutorial that claims the first day award, then a step that
 * clears HomeScreenController.dailyPopupAoutoOpen. onBeforeShow reads that stored context to pick
 * a layout, then brings both widgets' data up to date. onAfterHide invokes the context's close
 * callback.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Models.GameScenarios;
using Assets.Scripts.CommonUI.Widgets;
using Assets.Scripts.Scenes.MainScene.Screens.HomeScreen;
using Assets.Scripts.Scenes.MainScene.UI.Teaching;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.MissionScreen
{
    public class MissionScreenController : ScreenController
    {
        [SerializeField]
        private DailyWordWidget dailyWordWidget;
        [SerializeField] 
        WeekAwardWidget weekAwardWidget;
        /// <summary>
        /// Hint object shown only in the daily-word-only layout.
        /// </summary>
        [SerializeField]
        GameObject dailyWordComment;
        [SerializeField]
        GameObject weekAwardComment;

        /// <summary>
        /// Set in GenerateShowScenario and read in onBeforeShow and onAfterHide, so it must be
        /// assigned before the screen shows.
        /// </summary>
        private MissionScreenContext context;

        public override ScreenType ScreenType
        {
            get { return ScreenType.Daily; }
        }

        public override object ScreenContext
        {
            get
            {
                return context;
            }
        }

        public void OnBackButtonClick()
        {
            PopupScreensManager.Instance.HidePopup();
        }

        protected override void onBeforeShow(bool addtoStack)
        {
            // True once the player has more than one session or more than four sets; for example,
            // 1 session and 5 sets gives true.
            bool isCreepster = DeviceConfigSingleton<DeviceFileSingleton>.Instance.Statistic.TotalSessions > 1 || DeviceConfigSingleton<DeviceFileSingleton>.Instance.Statistic.TotalSets > 4;
            // Until the award is unlocked, or for a player with little play, only the week award
            // is shown, with its hint.
            if (!GameScenario.State.GameAwardUnlock || !isCreepster)
            {
                dailyWordWidget.gameObject.SetActive(false);
                weekAwardWidget.gameObject.SetActive(true);
                dailyWordComment.SetActive(false);
                weekAwardComment.SetActive(true);
            }
            else if (context.DailyWordOnly)
            {
                // Daily word alone, with its hint.
                dailyWordWidget.gameObject.SetActive(true);
                weekAwardWidget.gameObject.SetActive(false);
                dailyWordComment.SetActive(true);
                weekAwardComment.SetActive(false);
            }
            else
            {
                // Both widgets are shown and neither hint is.
                dailyWordWidget.gameObject.SetActive(true);
                weekAwardWidget.gameObject.SetActive(true);
                dailyWordComment.SetActive(false);
                weekAwardComment.SetActive(false);
            }
            // Each model is brought up to date before its widget refreshes, so the widget draws
            // current data.
            CreepPlayerManager.Instance.CurrentPlayer.ActualizeDailyWord();

            dailyWordWidget.Refresh();
            CreepPlayerManager.Instance.CurrentPlayer.WeekAward.Actualize();
            weekAwardWidget.Refresh();
        }

        protected override void onAfterHide(bool removeFromStack)
        {
            // The callback fires only when the hide also removes the screen from the stack.
            if (removeFromStack && context != null && context.ClosePopupCallback != null)
            {
                context.ClosePopupCallback();
            }
        }

        public override SyncScenario GenerateShowScenario(object contextObj, bool addToStack)
        {
            SyncScenario scenario = null;
            // While the award is locked, a tutorial points a finger at the first day award. The
            // tap claims award 0 and sets the unlock flag, so later shows skip the tutorial.
            if (!GameScenario.State.GameAwardUnlock)
            {
                scenario = TeachingWidget.Instance.GenerateFingerClickScenario(
                    weekAwardWidget.DayAwardWidgets[0].gameObject, new Vector3(0, 0, 0), () =>
                        {
                            weekAwardWidget.OnAwardClick(0);
                            GameScenario.State.GameAwardUnlock = true;

                        });
            }

            // A null context becomes an empty MissionScreenContext. A non-null argument of another
            // type throws InvalidCastException at the cast.
            this.context = (MissionScreenContext)contextObj ?? new MissionScreenContext(null);
            // The base show always receives false for addToStack. The final action clears the home
            // screen's auto-open flag once the earlier steps have run.
            return new SyncScenario(
                base.GenerateShowScenario(this.context, false),
                scenario,
                new Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations.ActionScenarioItem(
                    ()=>HomeScreenController.dailyPopupAoutoOpen = false));
        }
    }
}
