using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents;
using Assets.Scripts.Scenes.MainScene.Screens.MissionScreen;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    public class GameOverOfferTests : IDisposable
    {
        private readonly Player player;
        private readonly GameOverScreenController gameOver;
        private readonly GatchaSubscreen gatcha;
        private readonly WatchVideoSubscreen video;
        private readonly DailyWordSubscreen dailyWord;
        private readonly List<GameOverSubscreenType> scenarioOffers;

        /// <summary>
        /// The game-over screen with three of its offers: the gatcha and the video for coins, which
        /// share one gatcha widget, and the daily word.
        /// </summary>
        public GameOverOfferTests()
        {
            MainSceneObjects.Start();
            player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            // The config singleton outlives the engine reset, so the offers are kept here and
            // restored in Dispose.
            scenarioOffers = GameConfigSingleton.Instance.GameConfig.ScenarioOffers;
            var root = MainSceneObjects.Root("GameOver");
            gameOver = root.AddComponent<GameOverScreenController>();

            gatcha = MainSceneObjects.Add<GatchaSubscreen>(root, "Gatcha");
            video = MainSceneObjects.Add<WatchVideoSubscreen>(root, "Video");
            dailyWord = MainSceneObjects.Add<DailyWordSubscreen>(root, "DailyWord");
            var word = MainSceneObjects.Add<DailyWordWidget>(dailyWord.gameObject, "Word");
            MainSceneObjects.Set(word, "currentWordLabel", MainSceneObjects.Add<UILabel>(word.gameObject, "Current"));
            MainSceneObjects.Set(word, "currentWordLabelShadow", MainSceneObjects.Add<UILabel>(word.gameObject, "Shadow"));
            MainSceneObjects.Set(word, "targetWordLabel", MainSceneObjects.Add<UILabel>(word.gameObject, "Target"));
            MainSceneObjects.Set(dailyWord, "dailyWordWidget", word);
            // One widget serves both offers: the gatcha is its active subscreen and the video its
            // locked one.
            var widget = MainSceneObjects.Add<GatchaSubscreenWidget>(root, "GatchaWidget");
            MainSceneObjects.Set(widget, "activeContent", new GameObject("Active"));
            MainSceneObjects.Set(widget, "lockedContent", new GameObject("Locked"));
            MainSceneObjects.Set(widget, "activeGatchaSubscreen", gatcha);
            MainSceneObjects.Set(widget, "lockedGatchaSubscreens", new List<GameOverSubscreen> { video });
            MainSceneObjects.Set(gatcha, "gatchaWidget", widget);
            MainSceneObjects.Set(video, "gatchaWidget", widget);
            MainSceneObjects.Set(video, "videoCoinsLabel", video.gameObject.AddComponent<UILabel>());
            MainSceneObjects.Set(gameOver, "subscreens", new List<GameOverSubscreen> { gatcha, video, dailyWord });
            // Activated last, so the components wake with every field above already set.
            root.SetActive(true);
        }

        /// <summary>
        /// The game config outlives the engine's reset, as the server's value does.
        /// </summary>
        public void Dispose()
        {
            GameConfigSingleton.Instance.GameConfig.ScenarioOffers = scenarioOffers;
        }

        /// <summary>
        /// Exactly one of the three subscreens must be active; Assert.Single fails on none or
        /// several.
        /// </summary>
        private GameOverSubscreen shown()
        {
            var active = new List<GameOverSubscreen>();
            foreach (var subscreen in new GameOverSubscreen[] { gatcha, video, dailyWord })
                if (subscreen.gameObject.activeSelf)
                    active.Add(subscreen);
            return Assert.Single(active);
        }

        [Fact]
        public void CoinsForASpinBringTheGatchaOffer()
        {
            // Coins equal to the cost are enough; this is the boundary.
            player.Coins = GameConfigSingleton.Instance.GameConfig.GatchaSpinCost;

            gameOver.RefreshSubscreen();

            Assert.Same(gatcha, shown());
        }

        [Fact]
        public void WithoutCoinsOrAnOpenOfferTheVideoIsTheLastResort()
        {
            // Relies on the config's own ScenarioOffers not putting an offer ahead of the video.
            player.Coins = 0;

            gameOver.RefreshSubscreen();

            Assert.Same(video, shown());
        }

        [Fact]
        public void AScriptedOfferComesFirstAndGivesWayOnceComplete()
        {
            // A scripted offer wins even though the coins would pay for a spin.
            GameConfigSingleton.Instance.GameConfig.ScenarioOffers = new List<GameOverSubscreenType> { GameOverSubscreenType.DailyWord };
            player.Coins = GameConfigSingleton.Instance.GameConfig.GatchaSpinCost;

            gameOver.RefreshSubscreen();
            Assert.Same(dailyWord, shown());

            gameOver.RefreshSubscreen();
            Assert.Same(gatcha, shown());
            // Completing the single scripted offer moves OfferIndex past it, to 1, so the coin
            // rule applies again.
            Assert.Equal(1, player.GameScenarioState.OfferIndex);
        }
    }
}
