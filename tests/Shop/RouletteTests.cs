/*
 * Builds a roulette wheel in code from a single sector prefab and checks that a spin told to stop
 * on index 7 comes to rest and reports the prize of that sector. The prefab gets its substarte
 * sprite, count label, coin and spins pictures, and a barrier skin provider with an animated
 * sprite, all through the PacksTests helpers. The wheel's sector pool uses the prefab as its slot
 * and itself as the container.
 */
using System;
using Assets.Scripts.Common.Roulette;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using Assets.Scripts.Scenes.MainScene.Screens.RouletteScreen;
using Game.Tests.Game;
using UnityEngine;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;
using static Game.Tests.Shop.PacksTests;

namespace Game.Tests.Shop
{
    public class RouletteTests
    {
        /// <summary>
        /// The roulette screen has no spin of its own yet; the wheel widget stands ready for it.
        /// </summary>
        [Fact]
        public void TheWheelSlowsDownOntoTheTargetSectorAndHandsOverItsPrize()
        {
            MainSceneObjects.Start();
            var sector = EngineHost.NewPrefab("Sector").AddComponent<RouletteSectorWidget>();
            Widgets<UISprite>(sector, "substarte");
            Widgets<UILabel>(sector, "countLabel");
            Objects(sector, "coinPic", "spinsPic");
            var skin = Add<BarierSkinProvider>(sector.gameObject, "Skin");
            Set(skin, "spriteAnimation", Add<UISprite>(skin.gameObject, "Animation").gameObject.AddComponent<UISpriteAnimation>());
            Set(sector, "skinsPic", skin);
            var root = Root("Roulette");
            var wheel = Add<RouletteWidget>(root, "Wheel");
            var sectors = Add<RouletteSectorWidgetPull>(wheel.gameObject, "Sectors");
            sectors.SlotPrefab = sector;
            sectors.SlotsContainer = sectors.gameObject;
            Set(wheel, "segmentsPull", sectors);
            root.SetActive(true);

            // Init lays out the sectors from the game config's roulette item set; the wheel spins
            // for 30 frames before StopSpin is asked to land on index 7 and hand its item to the
            // callback.
            wheel.Init(GameConfigSingleton.Instance.GameConfig.RouletteItemsSet);
            wheel.StartSpin();
            EngineHost.RunFrames(30);
            RouletteItem prize = null;
            wheel.StopSpin(7, item => prize = item);

            // The eighth sector is the main prize: the roulette skin while one is left to win.
            Assert.True(EngineHost.RunUntil(() => prize != null, 600));
            Assert.False(wheel.Busy);
            Assert.Equal(RouletteItemType.Skins, prize.ItemType);
            // Finds the sector holding that prize, inactive ones included; its skin provider must
            // show the player's current roulette skin.
            var main = Array.Find(sectors.GetComponentsInChildren<RouletteSectorWidget>(true), s => s.RouletteItem == prize);
            Assert.Equal(CreepPlayerManager.Instance.CurrentPlayer.ActualRouletteSkin, main.GetComponentsInChildren<BarierSkinProvider>(true)[0].SkinType);
        }
    }
}
