/*
 * Builds a main-scene object tree with a Home and a Roulette screen, each holding one content
 * panel, hands both to a screens manager, and checks that only one screen shows at a time. The
 * constructor wires each controller's serialized fields by name through MainSceneObjects.Set,
 * switches the root on, and only then calls Initialize. The test sends two ShowScreen requests
 * back to back in each order and runs 60 frames after each pair. The assertions expect the first
 * request of a pair to decide which panel is active, and the second, sent while that switch is
 * under way, to change nothing.
 */
using System.Collections.Generic;
using Assets.Scripts.CommonUI;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.HomeScreen;
using Assets.Scripts.Scenes.MainScene.Screens.RouletteScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    public class ScreensTests
    {
        /// <summary>
        /// Shared by the test through the constructor; xUnit builds a new instance for each test,
        /// so every test gets a fresh tree.
        /// </summary>
        private readonly ScreensManager screensManager;
        private readonly ViewContent homeContent;
        private readonly ViewContent rouletteContent;

        /// <summary>
        /// The main scene's screens manager with the Home and Roulette screens, one content panel
        /// each.
        /// </summary>
        public ScreensTests()
        {
            MainSceneObjects.Start();
            var root = MainSceneObjects.Root("MainScene");

            var home = MainSceneObjects.Add<HomeScreenController>(root, "Home");
            homeContent = MainSceneObjects.Add<ViewContent>(home.gameObject, "Content");
            // The Home controller also references a test-state label, which has its own inner
            // label, plus a test-widgets object and a bottom button aligner, so these are all
            // given objects here rather than left unset.
            var stateLabel = MainSceneObjects.Add<TestStateLabel>(home.gameObject, "TestState");
            MainSceneObjects.Set(stateLabel, "label", stateLabel.gameObject.AddComponent<UILabel>());
            MainSceneObjects.Set(home, "contents", new List<ViewContent> { homeContent });
            MainSceneObjects.Set(home, "testStateLabel", stateLabel);
            MainSceneObjects.Set(home, "testWidgets", new GameObject("TestWidgets"));
            MainSceneObjects.Set(home, "bottomButtonsAligner", MainSceneObjects.Add<WidgetsAligner>(home.gameObject, "Buttons"));

            var roulette = MainSceneObjects.Add<RouletteScreenController>(root, "Roulette");
            rouletteContent = MainSceneObjects.Add<ViewContent>(roulette.gameObject, "Content");
            MainSceneObjects.Set(roulette, "contents", new List<ViewContent> { rouletteContent });

            screensManager = root.AddComponent<ScreensManager>();
            // Both controllers are in the manager's list, in Home then Roulette order; Roulette
            // needs only its contents list here.
            MainSceneObjects.Set(screensManager, "screensList", new List<ScreenController> { home, roulette });
            root.SetActive(true);
            screensManager.Initialize();
        }

        [Fact]
        public void OneScreenShowsAtATimeAndARequestDuringATransitionIsDropped()
        {
            screensManager.ShowScreen(ScreenType.Home);
            screensManager.ShowScreen(ScreenType.Roulette);
            // Sixty frames give the transition started by the first request time to finish before
            // the panels are read.
            EngineHost.RunFrames(60);

            Assert.True(homeContent.gameObject.activeSelf);
            Assert.False(rouletteContent.gameObject.activeSelf);

            // The same pair in reverse order: Roulette is now asked for first and is expected to
            // end up shown. This shows that the outcome follows the order of the requests and does
            // not favour one particular screen.
            screensManager.ShowScreen(ScreenType.Roulette);
            screensManager.ShowScreen(ScreenType.Home);
            EngineHost.RunFrames(60);

            Assert.False(homeContent.gameObject.activeSelf);
            Assert.True(rouletteContent.gameObject.activeSelf);
        }
    }
}
