/*
 * Checks where a loss leads, depending on when it happens: straight to the game over screen, or to
 * the revive popup. Each test builds a GameplayScene and, beside it, a second root holding a
 * screens manager with only the GameOver screen and a popups manager with only the Revive popup.
 * It switches that root on before initializing both managers, then enables one rewarded-ad
 * provider type. The tests watch the GameOver controller's ScreenContext, which is null until that
 * screen is given a context, and the Revive content panel's active flag. Dispose destroys the
 * screens root first and then the gameplay scene.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonUI;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Assets.Scripts.Scenes.MainScene.Screens.ReviveScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;

namespace Game.Tests.Gameplay
{
    /// <summary>
    /// A rewarded ad is ready. The first dangerous creeps of dungeon (1,0) reach the barrier about
    /// 4.8 s in, before the revive cooldown (5 s); the first-run lesson's reach it about 6.4 s in.
    /// </summary>
    public class LoseTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();
        /// <summary>
        /// Field initializers run in declaration order, so this root is created after the gameplay
        /// scene is built.
        /// </summary>
        private readonly GameObject screens = Root("Screens");
        private readonly GameOverScreenController gameOver;
        private readonly ViewContent reviveContent;

        /// <summary>
        /// The screens manager with the GameOver screen, the popups manager with the Revive popup,
        /// and Appodeal serving rewarded videos, as the monetization config the boot loads has it.
        /// </summary>
        public LoseTests()
        {
            gameOver = Add<GameOverScreenController>(screens, "GameOver");
            var stars = Add<StarsWidget>(gameOver.gameObject, "Stars");
            // The stars widget gets three sprites, one for each star.
            Set(stars, "starsWidgets", new List<UISprite> { Add<UISprite>(stars.gameObject, "1"), Add<UISprite>(stars.gameObject, "2"), Add<UISprite>(stars.gameObject, "3") });
            Set(gameOver, "starsWidget", stars);
            Set(gameOver, "gameoverCaption", Add<UILabel>(gameOver.gameObject, "Caption"));
            Set(gameOver, "gameoverCaptionShadow", Add<UILabel>(gameOver.gameObject, "Shadow"));
            Set(gameOver, "buttonsAligner", Add<WidgetsAligner>(gameOver.gameObject, "Buttons"));
            Set(gameOver, "nextLevelButton", Add<NextLevelButton>(gameOver.gameObject, "Next"));
            var screensManager = screens.AddComponent<ScreensManager>();
            Set(screensManager, "screensList", new List<ScreenController> { gameOver });

            var revive = Add<ReviveScreenController>(screens, "Revive");
            reviveContent = Add<ViewContent>(revive.gameObject, "Content");
            Set(revive, "contents", new List<ViewContent> { reviveContent });
            Set(revive, "countdownWidget", Add<CountdownWidget>(revive.gameObject, "Countdown"));
            Set(revive, "barBackground", Add<UISprite>(revive.gameObject, "Background"));
            Set(revive, "barForeground", Add<UISprite>(revive.gameObject, "Foreground"));
            var popups = screens.AddComponent<PopupScreensManager>();
            Set(popups, "screensList", new List<ScreenController> { revive });
            // The popups manager's fade is a plain UIWidget on the screens root.
            Set(popups, "fade", Add<UIWidget>(screens, "Fade"));

            screens.SetActive(true);
            screensManager.Initialize();
            popups.Initialize();
            // Only the one provider type in the set is enabled for rewarded ads.
            CreepAdsManager.Instance.SetEnabledProviders(AdsKind.Rewarded, new HashSet<AdsProviderType> { AdsProviderType.Appodeal });
        }

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(screens);
            scene.Dispose();
        }

        [Fact]
        public void ALossBeforeTheReviveCooldownEndsTheSessionOnTheGameOverScreen()
        {
            // A fixed seed keeps the spawn sequence the same from run to run.
            UnityEngine.Random.InitState(3);
            scene.StartSession(new DungeonPosition(1, 0));

            // The 8 s limit leaves a margin over the time the first dangerous creeps reach the
            // barrier, so the only expected way out is the game over screen getting a context.
            Assert.True(GameplayScene.PlayUntil(() => gameOver.ScreenContext != null, 8f));

            // The context reports a loss, and the revive panel never opened.
            Assert.False(((GameOverScreenContext)gameOver.ScreenContext).Win);
            Assert.False(reviveContent.gameObject.activeSelf);
        }

        [Fact]
        public void ALaterLossWithARewardedAdReadyOffersTheRevive()
        {
            // The lesson's creeps reach the barrier after the revive cooldown has passed. The 9 s
            // limit covers that arrival and the opening of the popup.
            scene.StartSession(new DungeonPosition(0, 0), teaching: true);

            Assert.True(GameplayScene.PlayUntil(() => reviveContent.gameObject.activeSelf, 9f));

            // The revive offer pauses the game and does not go on to the game over screen, which
            // still has no context.
            Assert.Null(gameOver.ScreenContext);
            Assert.True(scene.Game.IsPaused);
        }
    }
}
