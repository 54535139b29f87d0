using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.TestScene;
using Assets.Scripts.Scenes.TestScene.Widget;
using Assets.Scripts.Scenes.TestScene.Widget.Core;
using Game.Tests.Gameplay;
using static Game.Tests.Game.MainSceneObjects;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    /// <summary>
    /// The game's scenes as the build holds them, built anew by each load: StartScreen with its
    /// scene controller, MainScene with its controller, screens and an idle GameController, and
    /// the carousel TestScreen with a menu widget tagged for the first plane.
    /// </summary>
    public class SceneTests
    {
        private ScreensScene mainScene;
        private MyCarouselImpl carousel;
        private UIWidget menuWidget;

        /// <summary>
        /// Each builder runs on every load of its scene name, so these fields point at the objects
        /// of the latest load.
        /// </summary>
        public SceneTests()
        {
            MainSceneObjects.Start();
            EngineHost.RegisterScene("StartScreen", () =>
            {
                var root = Root("StartScreen");
                root.AddComponent<StartScreenSceneController>();
                root.SetActive(true);
            });
            EngineHost.RegisterScene("MainScene", () =>
            {
                var root = Root("MainScene");
                var game = new GameObject("GameController");
                // The GameController starts inactive, as the scene keeps it idle until a session.
                game.SetActive(false);
                game.transform.SetParent(root.transform, false);
                mainScene = ScreensScene.Add(root, game.AddComponent<GameController>());
                var controller = root.AddComponent<MainSceneController>();
                // Set writes the script fields by name, so these strings must match the field
                // names in MainSceneController.
                Set(controller, "gameController", game.GetComponent<GameController>());
                Set(controller, "screensManager", mainScene.Screens);
                Set(controller, "popupScreensManager", mainScene.Popups);
                // The root is activated last so the scripts wake with every reference already set.
                root.SetActive(true);
            });
            EngineHost.RegisterScene("TestScreen", () =>
            {
                var root = Root("TestScreen");
                carousel = Add<MyCarouselImpl>(root, "Carousel");
                var item = EngineHost.NewPrefab("Item");
                var nameLabel = Add<UILabel>(item, "Name");
                var metaLabel = Add<UILabel>(item, "Meta");
                var myItem = item.AddComponent<MyItem>();
                myItem.nameLabel = nameLabel;
                myItem.metaLabel = metaLabel;
                var pool = Add<MyItemPool>(root, "Pool");
                pool.SlotPrefab = myItem;
                pool.SlotsContainer = carousel.gameObject;
                Set(carousel, "itemsPool", pool);
                var motor = Add<MyInertialMotor>(root, "Motor");
                motor.Target = carousel;
                Add<MyInertialMotorCollider>(root, "DragArea").InertialMotor = motor;
                menuWidget = Add<UIWidget>(root, "Menu");
                menuWidget.gameObject.AddComponent<FirstPlaneMenuObjectTag>();
                Set(Add<TestSceneController>(root, "TestSceneController"), "myCarousel", carousel);
                root.SetActive(true);
            });
        }

        [Fact]
        public void TheStartScreenGoesStraightOnToTheMainScene()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("StartScreen");
            // The StartScreen moves on to MainScene by itself; mainScene is set only when its
            // builder runs.
            Assert.True(EngineHost.RunUntil(() => mainScene != null, 60));
            EngineHost.RunFrames(30);

            Assert.Equal("MainScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Equal("MainScene", Singleton<SceneManager>.Instance.GetCurrentSceneName());
            // Nothing of the StartScreen survives the switch.
            Assert.Null(Object.FindObjectOfType<StartScreenSceneController>());
        }

        [Fact]
        public void TheMainSceneOpensOnHomeWithTheMenuThemeAndTheSelectedDungeonWithinReach()
        {
            GameplayScene.Player.SelectedDungeonPosition = new DungeonPosition(0, 5);

            Singleton<SceneManager>.Instance.LoadScene("MainScene");
            EngineHost.RunFrames(60);

            Assert.Same(mainScene.Screens, ScreensManager.Instance);
            Assert.Same(mainScene.Popups, PopupScreensManager.Instance);
            Assert.True(ScreensScene.Shown(mainScene.Home));
            Assert.NotNull(CreepsMusicAudio.Instance.GetTrack(CreepsMusicAudio.MenuThemeClipName));
            // The selected (0, 5) comes back as (0, 0): the scene pulls the selection back within
            // reach.
            Assert.Equal(new DungeonPosition(0, 0), GameplayScene.Player.SelectedDungeonPosition);
        }

        [Fact]
        public void TheTestSceneLaysOutEightItemsCenteredOnTheThird()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("TestScreen");
            EngineHost.RunFrames(2);

            var names = new List<string>();
            for (int i = 0; i < 8; i++)
                names.Add(carousel.GetObjectByIndex(i).Name);
            Assert.Equal(new[] { "0", "1", "2", "3", "4", "5", "6", "7" }, names);
            // Item 2 centered at -300 gives a pitch of 150 units per item; the centered item is
            // drawn at scale 2.
            Assert.Equal(new Vector3(-300f, 0f, 0f), carousel.transform.localPosition);
            Assert.Equal(new Vector3(2f, 2f, 2f), carousel.GetObjectByIndex(2).transform.localScale);
            Assert.Equal("0.5", carousel.GetObjectByIndex(3).metaLabel.text);
        }

        [Fact]
        public void ACarouselDragCoastsThenSettlesOnTheNearestItem()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("TestScreen");
            EngineHost.RunFrames(2);

            UICamera.Press(GameObject.Find("DragArea"));
            // Ten drags of -10 move the carousel 100 units; inertia carries it on and it settles
            // on item 3 at -450, three pitches of 150.
            for (int i = 0; i < 10; i++)
                UICamera.Drag(new Vector2(-10f, 0f));
            UICamera.Release();
            EngineHost.RunFrames(120);

            Assert.Equal(new Vector3(-450f, 0f, 0f), carousel.transform.localPosition);
            Assert.Equal(new Vector3(2f, 2f, 2f), carousel.GetObjectByIndex(3).transform.localScale);
        }

        [Fact]
        public void ASceneShownByEventWaitsInTheBackgroundAndBackReturnsToThePreviousScene()
        {
            var scenes = Singleton<SceneManager>.Instance;
            var context = new MainSceneContext();
            scenes.LoadScene("MainScene", context);
            EngineHost.RunFrames(30);

            // A scene shown by event loads but keeps its menu at alpha 0 until its state is set to
            // ActiveMode.
            scenes.LoadSceneAndShowByEvent("TestScreen");
            EngineHost.RunFrames(60);
            Assert.Equal("TestScreen", scenes.GetCurrentSceneName());
            Assert.Equal(0f, menuWidget.alpha);

            scenes.SetCurrentSceneState(SceneState.ActiveMode);
            EngineHost.RunFrames(60);
            Assert.Equal(1f, menuWidget.alpha);

            scenes.LoadPreviousScene();
            EngineHost.RunFrames(60);
            Assert.Equal("MainScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // Going back leaves a depth of 1 and keeps the context MainScene was first loaded
            // with.
            Assert.Equal(1, scenes.GetSceneDepth());
            Assert.Same(context, scenes.GetSceneLastContext("MainScene"));
        }
    }
}
