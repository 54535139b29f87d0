/*
 * Plays a gameplay session until it runs past 5.5 s in god mode, stops it, and tests both ways out
 * of the Revive popup that follows: watching the ad, or letting the bar run out onto Game over.
 * The constructor builds a Popups root with the Revive screen and a Screens root with Game over,
 * each under its own manager. It then starts the ads through StartAds, plays the session and waits
 * until the revive bar starts to shrink. onLog keeps only GameAnalytics design events, which the
 * tests search for the events each outcome must send.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.VarServers;
using Assets.Scripts.CommonUI;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Assets.Scripts.Scenes.MainScene.Screens.ReviveScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using Game.Tests.Gameplay;
using Game.Tests.Monetization;
using GameServer;
using UnityEngine;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;
using static Game.Tests.Shop.PacksTests;

namespace Game.Tests.Shop
{
    /// <summary>
    /// A session lost after the revive cooldown with a rewarded video ready: the Revive popup is
    /// open and its 3 s bar runs, the Game-over screen waiting behind it.
    /// </summary>
    public class ReviveTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the gameplay scene exists before
        /// any screen is built.
        /// </summary>
        private readonly GameplayScene scene = GameplayScene.Build();
        private readonly LocalGameServer server;
        private readonly List<string> events = new List<string>();
        private readonly ReviveScreenController revive;
        private readonly ViewContent reviveContent;
        private readonly ViewContent gameOverContent;

        public ReviveTests()
        {
            // The Revive popup needs a countdown with two digit labels, a bar background and
            // foreground, and its content; its manager also needs a fade widget.
            var popups = Root("Popups");
            revive = Add<ReviveScreenController>(popups, "Revive");
            reviveContent = Add<ViewContent>(revive.gameObject, "Content");
            var countdown = Add<CountdownWidget>(revive.gameObject, "Countdown");
            Widgets<UILabel>(countdown, "digit", "digitShadow");
            Set(revive, "countdownWidget", countdown);
            Widgets<UISprite>(revive, "barBackground", "barForeground");
            Set(revive, "contents", new List<ViewContent> { reviveContent });
            var popupsManager = popups.AddComponent<PopupScreensManager>();
            Set(popupsManager, "screensList", new List<ScreenController> { revive });
            Widgets<UIWidget>(popupsManager, "fade");

            var screens = Root("Screens");
            // Game over needs three star sprites, caption labels, a buttons aligner and a
            // next-level button in order to show.
            var gameOver = Add<GameOverScreenController>(screens, "GameOver");
            gameOverContent = Add<ViewContent>(gameOver.gameObject, "Content");
            Set(gameOver, "contents", new List<ViewContent> { gameOverContent });
            var stars = Add<StarsWidget>(gameOver.gameObject, "Stars");
            Set(stars, "starsWidgets", new List<UISprite> { Add<UISprite>(stars.gameObject, "1"), Add<UISprite>(stars.gameObject, "2"), Add<UISprite>(stars.gameObject, "3") });
            Set(gameOver, "starsWidget", stars);
            Widgets<UILabel>(gameOver, "gameoverCaption", "gameoverCaptionShadow");
            Widgets<WidgetsAligner>(gameOver, "buttonsAligner");
            Widgets<NextLevelButton>(gameOver, "nextLevelButton");
            var screensManager = screens.AddComponent<ScreensManager>();
            Set(screensManager, "screensList", new List<ScreenController> { gameOver });
            // Both roots are activated before their managers are initialized.
            popups.SetActive(true);
            screens.SetActive(true);
            popupsManager.Initialize();
            screensManager.Initialize();

            // The hook is attached before the ads and the session start, so every design event of
            // the run reaches events.
            Application.logMessageReceived += onLog;
            server = StartAds();
            scene.StartSession(new DungeonPosition(0, 0));
            // God mode keeps the player alive until the session passes 5.5 s, within 8 s of play;
            // StopGame then ends it, which brings up the Revive popup.
            GameplayScene.Player.GodMode = true;
            Assert.True(GameplayScene.PlayUntil(() => scene.Game.SessionData.TotalDuration > 5.5f, 8f));

            scene.Game.StopGame();

            // The popup has shown once its bar starts to shrink.
            var bar = revive.transform.Find("barForeground").GetComponent<UISprite>();
            // The limit of 180 frames covers the popup's entry; from here each test starts with
            // the bar already running.
            Assert.True(EngineHost.RunUntil(() => bar.width < 100, 180));
        }

        /// <summary>
        /// What the boot does for the ads: the var server's values are loaded (here the shipped
        /// ones) and the rewarded video is ready.
        /// </summary>
        internal static LocalGameServer StartAds()
        {
            // The overlay singleton is registered as IOverlieController before the server starts;
            // after TryNothing the helper waits up to 600 frames for a rewarded video, and the
            // caller must dispose the returned server.
            IoCContainer.Register<IOverlieController>(CreepsOverlieSingleton.Instance);
            var server = AdsTests.StartServer("\"r\": [{\"ap\": [13]}], \"rs\": false, \"b\": [{\"ap\": []}]",
                "\"isp\": 2, \"s\": 4, \"d\": 12, \"isc1\": {\"fs\": 3, \"ns\": 1, \"ss\": 1}, \"isc2\": 30");
            Singleton<CreepVarServerManager>.Instance.TryNothing();
            Assert.True(EngineHost.RunUntil(() => AdsSelectionStrategy.Instance.IsRewardedAdsAvalible(), 600));
            return server;
        }

        public void Dispose()
        {
            // The log is unhooked first, then the server is stopped before the scene is disposed.
            Application.logMessageReceived -= onLog;
            server.Dispose();
            scene.Dispose();
        }

        private void onLog(string condition, string stackTrace, LogType type)
        {
            // Only GameAnalytics design events are kept, so the tests match event names without
            // other log noise.
            if (condition.StartsWith("GameAnalytics design event"))
                events.Add(condition);
        }

        [Fact]
        public void AWatchedAdRevivesWithFourSecondsOfGodMode()
        {
            // A non-zero subsession score shows that the revive resets it to 0.
            scene.Game.SessionData.SubsessionScore = 3;

            revive.OnReviveButtonClick();

            // Clicking revive plays the rewarded video; within 240 frames the game resumes, the
            // popup closes, the session is marked as revived and an ":Ads:vr" event is logged.
            Assert.True(EngineHost.RunUntil(() => !scene.Game.IsPaused, 240));
            Assert.False(reviveContent.gameObject.activeSelf);
            Assert.True(GameplayScene.Player.GodMode);
            Assert.True(scene.Game.SessionData.Revive);
            Assert.Equal(0, scene.Game.SessionData.SubsessionScore);
            Assert.Contains(events, e => e.Contains(":Ads:vr"));
            // God mode is already on from setup, so the check is that it turns off within 4.5 s of
            // play, which bounds the revive's protection.
            Assert.True(GameplayScene.PlayUntil(() => !GameplayScene.Player.GodMode, 4.5f));
        }

        [Fact]
        public void WhenTheBarRunsOutTheSessionEndsOnTheGameOverScreen()
        {
            // With no click, the 3 s bar runs out within 220 frames: Game over is showing and the
            // popup is gone.
            Assert.True(EngineHost.RunUntil(() => gameOverContent.gameObject.activeSelf && !reviveContent.gameObject.activeSelf, 220));

            Assert.True(scene.Game.IsPaused);
            Assert.False(scene.Game.SessionData.Revive);
            // The game stays paused, the session is not marked as revived, and a
            // ":Difficulty:lvl_0:fa" design event is logged.
            Assert.Contains(events, e => e.Contains(":Difficulty:lvl_0:fa"));
        }
    }
}
