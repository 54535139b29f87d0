using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Screens.GatchaScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    public class GatchaTests
    {
        private readonly Player player;
        private readonly GatchaScreenController gatcha;
        private readonly SkinWinPopup skinWinPopup;
        /// <summary>
        /// Read from the config, so the tests follow whatever cost the server sets.
        /// </summary>
        private readonly int spinCost;

        /// <summary>
        /// The gatcha screen with its spinning widget, confetti and the popup that shows the skin
        /// won.
        /// </summary>
        public GatchaTests()
        {
            MainSceneObjects.Start();
            player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            spinCost = GameConfigSingleton.Instance.GameConfig.GatchaSpinCost;
            var root = MainSceneObjects.Root("Gatcha");
            gatcha = root.AddComponent<GatchaScreenController>();

            skinWinPopup = MainSceneObjects.Add<SkinWinPopup>(root, "SkinWinPopup");
            var skin = MainSceneObjects.Add<UISprite>(skinWinPopup.gameObject, "Skin");
            skin.gameObject.AddComponent<UISpriteAnimation>();
            MainSceneObjects.Set(skinWinPopup, "skin", skin);
            MainSceneObjects.Set(skinWinPopup, "skinName", MainSceneObjects.Add<UILabel>(skinWinPopup.gameObject, "Name"));
            MainSceneObjects.Set(skinWinPopup, "mainContent", MainSceneObjects.Add<ViewContent>(skinWinPopup.gameObject, "Main"));
            MainSceneObjects.Set(skinWinPopup, "playSkinButton", MainSceneObjects.Add<ViewContent>(skinWinPopup.gameObject, "Play"));
            MainSceneObjects.Set(skinWinPopup, "againButton", MainSceneObjects.Add<ViewContent>(skinWinPopup.gameObject, "Again"));

            MainSceneObjects.Set(gatcha, "skinWinPopup", skinWinPopup);
            MainSceneObjects.Set(gatcha, "confettiParticles", MainSceneObjects.Add<ParticleSystem>(root, "Confetti"));
            MainSceneObjects.Set(gatcha, "gatchaWidgetPopup", new GameObject("WidgetPopup"));
            MainSceneObjects.Set(gatcha, "gatchaWidget", MainSceneObjects.Add<UISprite>(root, "Widget").gameObject);
            // An empty list rather than null gives the controller no labels to update.
            MainSceneObjects.Set(gatcha, "costLabels", new List<UILabel>());
            root.SetActive(true);
        }

        [Fact]
        public void ASpinTakesItsCostAndUnlocksASkin()
        {
            // Cost plus 20 leaves exactly 20 once the spin is paid.
            player.Coins = spinCost + 20;
            var skins = player.UnlockedSkins.Count;

            gatcha.OnStartButtonClick(true);

            // Checked before any frame runs: the cost is taken on the click, not when the
            // animation ends.
            Assert.Equal(20, player.Coins);
            // Busy stays true while the wheel spins; up to 300 frames are allowed for it to
            // finish.
            Assert.True(EngineHost.RunUntil(() => !gatcha.Busy, 300));
            Assert.Equal(skins + 1, player.UnlockedSkins.Count);
            Assert.True(skinWinPopup.gameObject.activeSelf);
        }

        [Fact]
        public void ASpinIsRefusedWithoutTheCoins()
        {
            // One coin short is the boundary for a refusal.
            player.Coins = spinCost - 1;
            var skins = player.UnlockedSkins.Count;

            gatcha.OnStartButtonClick(true);
            // Runs enough frames that a spin, had it started, would show as Busy or as a lost
            // coin.
            EngineHost.RunFrames(120);

            Assert.Equal(spinCost - 1, player.Coins);
            Assert.Equal(skins, player.UnlockedSkins.Count);
            Assert.False(gatcha.Busy);
        }
    }
}
