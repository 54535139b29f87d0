/*
 * Switches between screens, one transition at a time. Initialize maps each ScreenController by its
 * ScreenType, initializing each one, and then publishes the static Instance. ShowScreen builds one
 * scenario from these steps: hide the current screen, pick the background style, switch
 * currentScreen, then show the new screen. A request that arrives while that scenario is still
 * running is ignored.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using UnityEngine;
using Player = Assets.Scripts.CommonImpl.Players.Player;

namespace Assets.Scripts.Scenes.MainScene.Screens
{
    public class ScreensManager : MonoBehaviour
    {
        [SerializeField]
        private List<ScreenController> screensList;

        /// <summary>
        /// Built by Initialize, which must run before ShowScreen reads this map.
        /// </summary>
        private Dictionary<ScreenType, IScreenController> screens;

        /// <summary>
        /// Undefined until the first switch, and Undefined has no entry, so the first transition
        /// has no hide step.
        /// </summary>
        private ScreenType currentScreen = ScreenType.Undefined;

        private SyncScenario screenScenario;

        /// <summary>
        /// Assigned at the end of Initialize, so it is null until then.
        /// </summary>
        public static ScreensManager Instance { get; protected set; }

        public void Initialize()
        {
            this.screens = new Dictionary<ScreenType, IScreenController>();

            foreach (IScreenController screenController in this.screensList)
            {
                // A duplicate is only logged here, and the Dictionary.Add below then throws
                // ArgumentException for the same key.
                if (this.screens.ContainsKey(screenController.ScreenType))
                {
                    DebugController.LogError("Error! ScreensManager.Initialize() - screen type dublicate : "
                        + screenController.ScreenType.ToString());
                }
                
                screenController.Initialize();

                this.screens.Add(screenController.ScreenType, screenController);
            }

            Instance = this;
        }

        public void ShowScreen(ScreenType screenType, object showContext = null)
        {
            // Re-requesting the current screen, or Undefined, does nothing.
            if (screenType == this.currentScreen || screenType == ScreenType.Undefined)
            {
                return;
            }

            // While a transition runs, new requests are dropped, not queued.
            if (this.screenScenario != null)
            {
                if (!this.screenScenario.IsComplete())
                {
                    return;
                }
            }

            if (!this.screens.ContainsKey(screenType))
            {
                DebugController.LogError("Error! ScreensManager.ShowScreen() - unsupported screen type "
                    + screenType.ToString());
                
                return;
            }

            // Copies taken at call time, because currentScreen changes partway through the
            // scenario.
            ScreenType previousScreen = this.currentScreen;
            ScreenType nextScreen = screenType;

            this.screenScenario = new SyncScenario(
                new ActionScenarioItem(() => this.onStartHideScreen(previousScreen, nextScreen)),
                this.screens.ContainsKey(this.currentScreen) ? this.screens[this.currentScreen].GenerateHideScenario() : null,
                new ActionScenarioItem(() => this.onStartShowScreen(previousScreen, nextScreen)),
                new ActionScenarioItem(() =>
                {
                    // currentScreen changes only after the old screen's hide step, just before the
                    // new screen shows.
                    this.currentScreen = screenType;
                }),
                this.screens[screenType].GenerateShowScenario(showContext),
                new ActionScenarioItem(() => this.onShowScreenComplite(previousScreen, nextScreen)));

            this.screenScenario.Play();
        }

        private void onStartHideScreen(ScreenType previousScreen, ScreenType nextScreen)
        {
        }

        /// <summary>
        /// Uses the trial skin only when trial uses remain and the next screen is Game; otherwise
        /// it uses the current skin. Nothing changes without a GameController or when the skin's
        /// pack has no style entry.
        /// </summary>
        private void onStartShowScreen(ScreenType previousScreen, ScreenType nextScreen)
        {
            var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;

            if (null != GameController.Instance)
            {
                var activePackType = SkinTypeHelper.GetPackType(player.TrialSkinRemain > 0 && nextScreen == ScreenType.Game
                    ? player.TrialSkin
                    : player.CurrentSkin);

                if (SkinTypeHelper.PacksStyles.ContainsKey(activePackType))
                {
                    SettingsSingleton<BackgroundStyleSingletone, BackgroundStyleSingletone.PathSettings>.Instance.SetCurrentStyleType(SkinTypeHelper.PacksStyles[activePackType]);
                    // The second argument is true for every screen except Game.
                    GameController.Instance.GameBackground.SetStyle(SettingsSingleton<BackgroundStyleSingletone, BackgroundStyleSingletone.PathSettings>.Instance.CurrentStyle, nextScreen != ScreenType.Game);
                }
            }
        }

        private void onShowScreenComplite(ScreenType previousScreen, ScreenType nextScreen)
        {
        }
    }
}
