using System;
using System.Collections.Generic;
using Assets.Scripts.CommonUI;
using Assets.Scripts.CommonUI.Buttons;
using Assets.Scripts.CommonUI.CyclicalAnimations;
using Assets.Scripts.CommonUI.Widgets;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Assets.Scripts.Scenes.MainScene.Screens.HomeScreen;
using Assets.Scripts.Scenes.MainScene.Screens.LevelsScreen;
using Assets.Scripts.Scenes.MainScene.Screens.MissionScreen;
using Assets.Scripts.Scenes.MainScene.Screens.PauseScreen;
using Assets.Scripts.Scenes.MainScene.Screens.SettingsScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using Assets.Scripts.Scenes.MainScene.UI.Teaching;
using Game.Tests.Gameplay;
using static Game.Tests.Game.MainSceneObjects;
using UnityEngine;

namespace Game.Tests.Game
{
    /// <summary>
    /// The MainScene's screens (Home, Levels, Game, GameOver), popups (Settings, Daily, Pause) and
    /// the two managers, wired as the scene holds them: one content panel per screen and the
    /// references each script reads; widgets the scripts only draw on are bare objects named for
    /// their field.
    /// </summary>
    internal class ScreensScene : IDisposable
    {
        public GameplayScene Gameplay;
        public GameObject Root;
        public ScreensManager Screens;
        public PopupScreensManager Popups;
        public HomeScreenController Home;
        public LevelsScreenController Levels;
        public GameScreenController Game;
        public GameOverScreenController GameOver;
        public SettingsScreenController Settings;
        public PauseScreenController Pause;
        public MissionScreenController Daily;
        public UIWidget Coins;

        /// <summary>
        /// The gameplay objects and the screens, the managers initialised as MainSceneController
        /// does once the scene is ready.
        /// </summary>
        public static ScreensScene Build()
        {
            // Gameplay comes first because the Game screen is wired to its GameController.
            var gameplay = GameplayScene.Build();
            var scene = Add(Root("Screens"), gameplay.Game);
            scene.Gameplay = gameplay;
            // Activation wakes every script first; the managers then initialise over screens that
            // are wired and awake.
            scene.Root.SetActive(true);
            scene.Screens.Initialize();
            scene.Popups.Initialize();
            return scene;
        }

        public void Dispose()
        {
            // DestroyImmediate removes the objects now rather than after the frame, so the next
            // test's scene cannot find them.
            UnityEngine.Object.DestroyImmediate(Root);
            Gameplay.Dispose();
        }

        /// <summary>
        /// Puts the screens and managers under the (inactive) root.
        /// </summary>
        public static ScreensScene Add(GameObject root, GameController game)
        {
            // The root must stay inactive until every field is set, or the scripts would wake with
            // empty references.
            var scene = new ScreensScene { Root = root };

            var home = scene.Home = screen<HomeScreenController>(root);
            Set(home, "testStateLabel", Add<TestStateLabel>(home.gameObject, "TestState"));
            Set(home, "bottomButtonsAligner", Add<WidgetsAligner>(home.gameObject, "Buttons"));

            var levels = scene.Levels = screen<LevelsScreenController>(root);
            var dungeons = Add<DungeonWidgetPull>(levels.gameObject, "Dungeons");
            var dungeon = EngineHost.NewPrefab("Dungeon");
            var stars = new List<GameObject>();
            // Three stars per dungeon, named Star0 to Star2.
            for (int i = 0; i < 3; i++)
                stars.Add(Add<UISprite>(dungeon, "Star" + i).gameObject);
            dungeons.SlotPrefab = dungeon.AddComponent<DungeonWidget>();
            // Slots are placed under the pool's own object.
            dungeons.SlotsContainer = dungeons.gameObject;
            Set(dungeons.SlotPrefab, "starsWidgets", stars);
            GameplayScene.fillViews(dungeon);
            Set(levels, "dungeonWidgetPull", dungeons);
            Set(levels, "scrollPanel", Add<UIPanel>(levels.gameObject, "ScrollPanel"));
            Set(levels, "leftButtonsAligner", Add<WidgetsAligner>(levels.gameObject, "Buttons"));

            Set(scene.Game = screen<GameScreenController>(root), "gameController", game);

            var gameOver = scene.GameOver = screen<GameOverScreenController>(root);
            var starsWidget = Add<StarsWidget>(gameOver.gameObject, "Stars");
            // Each star is a child named as the tests look it up, Star0 to Star2.
            Set(starsWidget, "starsWidgets", new List<UISprite> { Add<UISprite>(starsWidget.gameObject, "Star0"), Add<UISprite>(starsWidget.gameObject, "Star1"), Add<UISprite>(starsWidget.gameObject, "Star2") });
            Set(gameOver, "starsWidget", starsWidget);
            Set(gameOver, "buttonsAligner", Add<WidgetsAligner>(gameOver.gameObject, "Buttons"));
            // Named as the field it fills, so Widget can find it by that name.
            var next = Add<NextLevelButton>(gameOver.gameObject, "nextLevelButton");
            Set(next, "animationController", Add<CyclicalScaleAnimation>(next.gameObject, "Animation"));
            Set(gameOver, "nextLevelButton", next);
            Set(gameOver, "winContent", new List<GameObject> { Add<UIWidget>(gameOver.gameObject, "winContent").gameObject });
            Set(gameOver, "gameoverContent", new List<GameObject> { Add<UIWidget>(gameOver.gameObject, "gameoverContent").gameObject });

            var settings = scene.Settings = screen<SettingsScreenController>(root);
            audioButtons(settings);
            // The coins widget sits under the root, not under the Settings screen.
            Set(settings, "coinsWidget", scene.Coins = Add<UIWidget>(root, "Coins"));

            var pause = scene.Pause = screen<PauseScreenController>(root);
            audioButtons(pause);
            Set(pause, "countdownWidget", Add<CountdownWidget>(pause.gameObject, "Countdown"));

            var daily = scene.Daily = screen<MissionScreenController>(root);
            Set(daily, "dailyWordWidget", Add<DailyWordWidget>(daily.gameObject, "dailyWordWidget"));
            var week = Add<WeekAwardWidget>(daily.gameObject, "weekAwardWidget");
            var days = new List<DayAwardWidget>();
            // Five day widgets, Day0 to Day4, each with its own scale animation.
            for (int i = 0; i < 5; i++)
            {
                days.Add(Add<DayAwardWidget>(week.gameObject, "Day" + i));
                Set(days[i], "animation", Add<CyclicalScaleAnimation>(days[i].gameObject, "Animation"));
            }
            Set(week, "dayAwardWidgets", days);
            var skin = Add<UISpriteAnimation>(week.gameObject, "Skin");
            // The skin animation draws through a UISprite on the same object.
            skin.gameObject.AddComponent<UISprite>();
            var skinProvider = skin.gameObject.AddComponent<BarierSkinProvider>();
            Set(skinProvider, "spriteAnimation", skin);
            Set(week, "awardSkinProvider", skinProvider);
            Set(daily, "weekAwardWidget", week);
            Add<TeachingWidget>(root, "TeachingWidget");

            scene.Screens = root.AddComponent<ScreensManager>();
            // Only these four are screens; Settings, Daily and Pause go to the popup manager.
            Set(scene.Screens, "screensList", new List<ScreenController> { home, levels, scene.Game, gameOver });
            scene.Popups = root.AddComponent<PopupScreensManager>();
            Set(scene.Popups, "screensList", new List<ScreenController> { settings, daily, pause });
            GameplayScene.fillViews(root);
            return scene;
        }

        /// <summary>
        /// Whether the screen's content panel is showing.
        /// </summary>
        public static bool Shown(ScreenController screen)
        {
            // Relies on the single child named Content that screen<T> gives every screen.
            return screen.transform.Find("Content").gameObject.activeSelf;
        }

        /// <summary>
        /// The widget the scene gave the script's field of that name.
        /// </summary>
        public static T Widget<T>(Component owner, string field) where T : Component
        {
            // Transform.Find looks at direct children only, so the widget must sit straight under
            // owner; a missing name gives null and GetComponent then throws.
            return owner.transform.Find(field).GetComponent<T>();
        }

        private static T screen<T>(GameObject root) where T : ScreenController
        {
            var screen = Add<T>(root, typeof(T).Name);
            // Each screen gets one content panel named Content, which Shown checks.
            Set(screen, "contents", new List<ViewContent> { Add<ViewContent>(screen.gameObject, "Content") });
            return screen;
        }

        private static void audioButtons(ScreenController screen)
        {
            Set(screen, "musicButton", Add<MusicButton>(screen.gameObject, "Music"));
            Set(screen, "soundButton", Add<SoundButton>(screen.gameObject, "Sound"));
        }
    }
}
