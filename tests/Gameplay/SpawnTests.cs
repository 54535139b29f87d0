using System;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Xunit;

namespace Game.Tests.Gameplay
{
    public class SpawnTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();

        public void Dispose()
        {
            scene.Dispose();
        }

        [Fact]
        public void TheLevelsWavesFollowItsSettingsThenItsBossComesAndTheLastLevelWins()
        {
            // Dungeon (0,5) is one 40 s level: a 20 s chart period whose spawns quicken from every
            // 1.2 s to every 0.96 s (19 waves), then a 20 s paywall period every 0.96 s (21 waves);
            // then its three scripted bosses of 1, 3 and 5 creeps.
            var position = new DungeonPosition(0, 5);
            scene.StartSession(position);
            GameplayScene.Player.GodMode = true;

            Assert.Equal("1 / 40", scene.Game.LocalWaves.text);
            Assert.False(GameplayScene.PlayUntil(() => scene.Game.GameBackground.BossMode, 39.5f));
            Assert.InRange(scene.Game.TotalWavesProp, 37, 40);
            Assert.True(GameplayScene.PlayUntil(() => scene.Game.GameBackground.BossMode, 3f));

            var mostCreeps = 0;
            Assert.True(GameplayScene.PlayUntil(() =>
            {
                mostCreeps = Math.Max(mostCreeps, scene.TakenCreeps.Count);
                return GameplayScene.Player.GetDungeonStars(position) > 0;
            }, 60f));
            Assert.Equal(9, mostCreeps);
            Assert.True(scene.Game.IsPaused);
        }
    }
}
