/*
 * Builds a game-over screen with a gatcha widget, a gatcha subscreen and the three coin offers,
 * wiring their fields with the Set, Objects and Widgets helpers before activating the root. The
 * player's coins are zeroed so that any payout shows up as exactly 450. Each test shows one offer,
 * clicks it, and checks where the coins land, which are player coins or AwardStorage, and what the
 * log shows was opened.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents;
using Game.Tests.Monetization;
using UnityEngine;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;
using static Game.Tests.Shop.PacksTests;

namespace Game.Tests.Shop
{
    /// <summary>
    /// The game-over offers that pay coins (450 each in the shipped config) for rating the game,
    /// following a social page or watching a video, and the gatcha offer they give way to.
    /// </summary>
    public class OfferCoinsTests : IDisposable
    {
        private readonly List<string> log = new List<string>();
        private readonly Player player;
        private readonly RateSubscreen rate;
        private readonly SubscribeTeltetroSubscreen teltetro;
        private readonly WatchVideoSubscreen video;

        public OfferCoinsTests()
        {
            AdsTests.Start();
            player = CreepPlayerManager.Instance.CurrentPlayer;
            // Starting at 0 makes each payout read as exactly 450.
            player.Coins = 0;
            var root = Root("GameOver");
            var gameOver = root.AddComponent<GameOverScreenController>();
            var widget = Add<GatchaSubscreenWidget>(root, "GatchaWidget");
            Objects(widget, "activeContent", "lockedContent");
            var gatcha = Add<GatchaSubscreen>(root, "Gatcha");
            rate = Add<RateSubscreen>(root, "Rate");
            Widgets<UILabel>(rate, "rateCoinsLabel");
            teltetro = Add<SubscribeTeltetroSubscreen>(root, "Teltetro");
            Widgets<UILabel>(teltetro, "teltetroActionLabel", "teltetroCoinsLabel");
            video = Add<WatchVideoSubscreen>(root, "Video");
            Widgets<UILabel>(video, "videoCoinsLabel");
            // The three coin offers count as the widget's locked subscreens, and the game-over
            // controller also lists the gatcha subscreen, added last.
            var offers = new List<GameOverSubscreen> { rate, teltetro, video };
            foreach (var offer in new GameOverSubscreen[] { gatcha, rate, teltetro, video })
                Set(offer, "gatchaWidget", widget);
            Set(rate, "gameOverScreenController", gameOver);
            Set(teltetro, "gameOverScreenController", gameOver);
            Set(widget, "activeGatchaSubscreen", gatcha);
            Set(widget, "lockedGatchaSubscreens", offers);
            Set(gameOver, "subscreens", new List<GameOverSubscreen>(offers) { gatcha });
            // The root is activated only after every reference is assigned.
            root.SetActive(true);
            Application.logMessageReceived += onLog;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= onLog;
        }

        private void onLog(string condition, string stackTrace, LogType type)
        {
            log.Add(condition);
        }

        [Fact]
        public void RatingPaysOnceOnTheNextResumeAndTheOfferMovesOn()
        {
            rate.Show();

            rate.OnRateButtonClick();

            Assert.True(player.Rated);
            // Rating stores the coins in AwardStorage instead of paying them straight away.
            Assert.Equal(450, player.AwardStorage.Coins);
            Assert.Contains(log, line => line.StartsWith("Application.OpenURL: https://play.google.com/store"));

            // Back from the store page.
            EngineHost.Pause(true);
            EngineHost.Pause(false);
            EngineHost.RunFrames(2);

            // The pause and resume pays the stored 450, and the rate offer is hidden.
            Assert.Equal(450, player.Coins);
            Assert.Equal(0, player.AwardStorage.Coins);
            Assert.False(rate.gameObject.activeSelf);
            rate.OnRateButtonClick();
            // A second click stores nothing more.
            Assert.Equal(0, player.AwardStorage.Coins);
        }

        [Fact]
        public void ASocialPageOfferPaysOnceForTheLinkItOpens()
        {
            teltetro.Show();

            teltetro.OnSubscribeTeltetroButtonClick();
            teltetro.OnSubscribeTeltetroButtonClick();

            // Two clicks store only 450, and the log shows a single OpenURL.
            Assert.Equal(450, player.AwardStorage.Coins);
            Assert.Equal(3, player.AvalibleTeltetroUrls.Count);
            var opened = Assert.Single(log, line => line.StartsWith("Application.OpenURL: "));
            // The opened link is no longer among the three available ones.
            foreach (var link in player.AvalibleTeltetroUrls)
                Assert.NotEqual("Application.OpenURL: " + TeltetroUrlTypeDefenition.GetUrl(link), opened);
        }

        [Fact]
        public void AWatchedVideoPaysItsCoinsAtOnce()
        {
            // The video ads are started for this scope and ended when it is disposed.
            using (ReviveTests.StartAds())
            {
                video.Show();

                video.OnWatchVideoButtonClick();

                // A watched video pays straight into Coins.
                Assert.True(EngineHost.RunUntil(() => player.Coins == 450, 60));
                Assert.Contains(log, line => line.Contains(":Ads:vc"));
            }
        }
    }
}
