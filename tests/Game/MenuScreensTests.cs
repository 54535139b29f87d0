using System;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Models.GameScenarios;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.HomeScreen;
using Assets.Scripts.Scenes.MainScene.Screens.LevelsScreen;
using Assets.Scripts.Scenes.MainScene.Screens.MissionScreen;
using Assets.Scripts.Scenes.MainScene.Screens.SettingsScreen;
using Assets.Scripts.Scenes.MainScene.UI.Teaching;
using Game.Tests.Gameplay;
using static Game.Tests.Game.ScreensScene;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    /// <summary>
    /// The menus around play: Home, the dungeon list and the Settings and Daily popups, on a new
    /// player.
    /// </summary>
    public class MenuScreensTests : IDisposable
    {
        /// <summary>
        /// Built per test instance, so each test starts from a fresh engine and a new player.
        /// </summary>
        private readonly ScreensScene scene = ScreensScene.Build();
        /// <summary>
        /// The device file outlives the engine reset, so the session count is kept here and
        /// restored in Dispose.
        /// </summary>
        private readonly int totalSessions = DeviceFileSingleton.Instance.Statistic.TotalSessions;

        /// <summary>
        /// The device file outlives the engine's reset, as on a device.
        /// </summary>
        public void Dispose()
        {
            DeviceFileSingleton.Instance.Statistic.TotalSessions = totalSessions;
            scene.Dispose();
        }

        [Fact]
        public void HomeOpensTheLevelsScreenAndTheDailyPopup()
        {
            scene.Screens.ShowScreen(ScreenType.Home);
            EngineHost.RunFrames(30);

            scene.Home.OnPlayButtonClick();
            scene.Home.OnDailyWordButtonClick();
            EngineHost.RunFrames(60);

            Assert.False(Shown(scene.Home));
            Assert.True(Shown(scene.Levels));
            Assert.True(Shown(scene.Daily));
        }

        [Fact]
        public void AReachedDungeonStartsItsSessionWhileALockedOneIgnoresTheClick()
        {
            // Makes (0, 2) the furthest dungeon reached, so (0, 3) is locked.
            GameplayScene.Player.LastDungeonPosition = new DungeonPosition(0, 2);
            scene.Screens.ShowScreen(ScreenType.Levels);
            EngineHost.RunFrames(30);
            var widgets = scene.Levels.GetComponentsInChildren<DungeonWidget>();
            Assert.Equal(24, widgets.Length);
            // Array.Find gives null when no widget matches, so the count is checked first.
            var locked = Array.Find(widgets, w => w.Position == new DungeonPosition(0, 3));
            var reached = Array.Find(widgets, w => w.Position == new DungeonPosition(0, 2));

            UICamera.Click(locked.gameObject);
            EngineHost.RunFrames(30);
            // A click on a locked dungeon leaves the Levels screen in place.
            Assert.True(Shown(scene.Levels));

            UICamera.Click(reached.gameObject);
            EngineHost.RunFrames(30);
            // A reached dungeon becomes the selected one, opens the Game screen and activates the
            // gameplay object.
            Assert.Equal(new DungeonPosition(0, 2), GameplayScene.Player.SelectedDungeonPosition);
            Assert.True(Shown(scene.Game));
            Assert.True(scene.Gameplay.Game.gameObject.activeSelf);
        }

        [Fact]
        public void SettingsFadesTheCoinsOutWhileOpenAndRunsItsCallbackOnClose()
        {
            var closed = false;
            scene.Popups.ShowPopup(ScreenType.Settings, new SettingsScreenContext(() => closed = true));
            EngineHost.RunFrames(30);
            Assert.True(Shown(scene.Settings));
            // The coins fade to alpha 0 while Settings is open and come back to 1 after Back. The
            // context's callback runs on close.
            Assert.Equal(0f, scene.Coins.alpha);

            scene.Settings.OnBackButtonClick();
            EngineHost.RunFrames(30);

            Assert.False(Shown(scene.Settings));
            Assert.Equal(1f, scene.Coins.alpha);
            Assert.True(closed);
        }

        [Fact]
        public void BeforeTheAwardIsUnlockedTheDailyPopupShowsTheWeekAwardsAndTheFingerTakesDayOne()
        {
            // With the award still locked, the popup shows the week awards and not the daily word.
            GameScenario.State.GameAwardUnlock = false;
            var coins = GameplayScene.Player.Coins;
            scene.Popups.ShowPopup(ScreenType.Daily);
            // 150 frames give the popup and the teaching finger time to appear.
            EngineHost.RunFrames(150);
            Assert.False(Widget<DailyWordWidget>(scene.Daily, "dailyWordWidget").gameObject.activeSelf);
            Assert.True(Widget<Transform>(scene.Daily, "weekAwardWidget").gameObject.activeSelf);

            TeachingWidget.Instance.OnFingerClick();
            EngineHost.RunFrames(30);

            Assert.True(GameScenario.State.GameAwardUnlock);
            // Taking day one unlocks the award and adds 450 coins.
            Assert.Equal(coins + 450, GameplayScene.Player.Coins);
        }

        [Fact]
        public void HomeOpensTheDailyPopupByItselfOncePerRunWhenAnAwardWaits()
        {
            // The static flag lets Home open the popup by itself; Home clears it after opening, so
            // this happens once per run. FirstApplicationSession must be false for it.
            HomeScreenController.dailyPopupAoutoOpen = true;
            GameplayScene.Player.FirstApplicationSession = false;

            scene.Screens.ShowScreen(ScreenType.Home);
            EngineHost.RunFrames(60);

            Assert.True(Shown(scene.Daily));
            Assert.False(HomeScreenController.dailyPopupAoutoOpen);
        }

        [Fact]
        public void AReturningPlayerCanSeeTheDailyWordAloneWithItsCountdown()
        {
            GameScenario.State.GameAwardUnlock = true;
            // With the award unlocked and a second session, the popup shows the word alone,
            // without the week awards.
            DeviceFileSingleton.Instance.Statistic.TotalSessions = 2;

            scene.Popups.ShowPopup(ScreenType.Daily, new MissionScreenContext(null, true));
            EngineHost.RunFrames(30);

            var word = Widget<DailyWordWidget>(scene.Daily, "dailyWordWidget");
            Assert.True(word.gameObject.activeSelf);
            Assert.False(Widget<Transform>(scene.Daily, "weekAwardWidget").gameObject.activeSelf);
            Assert.Equal(GameplayScene.Player.DailyTargetWord, Widget<UILabel>(word, "targetWordLabel").text);
            Assert.NotEmpty(GameplayScene.Player.DailyTargetWord);
            // The timer must read as two digits each for hours, minutes and seconds.
            Assert.Matches(@"^\d\d:\d\d:\d\d$", Widget<UILabel>(word, "timerLabel").text);
        }
    }
}
