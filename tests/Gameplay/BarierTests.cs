using System;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Xunit;

namespace Game.Tests.Gameplay
{
    /// <summary>
    /// The first-run lesson drops one row of creeps on the even lines, where the barrier stands
    /// at the start (Left); they reach it about 6 s in, before any level wave.
    /// </summary>
    public class BarierTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();

        public void Dispose()
        {
            scene.Dispose();
        }

        public BarierTests()
        {
            scene.StartSession(new DungeonPosition(0, 0), teaching: true);
        }

        [Fact]
        public void ATapFlipsTheBarrierAndTheCreepsPassWhereItStood()
        {
            GameplayScene.PlayUntil(() => false, 1f);

            scene.Tap();

            Assert.Equal(BarierState.Right, scene.Barier.BarierState);
            Assert.True(GameplayScene.PlayUntil(() => scene.Game.SessionData.Score == 5, 9f));
            Assert.False(scene.Game.IsPaused);
            Assert.False(scene.Barier.Destroyed);

            // The next session starts with the barrier back on the left.
            scene.StartSession(new DungeonPosition(0, 0));
            Assert.Equal(BarierState.Left, scene.Barier.BarierState);
        }

        [Fact]
        public void DangerousCreepsOnTheBarrierSmashItAndEndTheSession()
        {
            Assert.True(GameplayScene.PlayUntil(() => scene.Game.IsPaused, 8f));

            Assert.True(scene.Barier.Destroyed);
        }

        [Fact]
        public void InGodModeTheyHitTheBarrierButTheSessionGoesOn()
        {
            GameplayScene.Player.GodMode = true;

            // Ended at the barrier: passing it would take them past 7 s.
            Assert.True(GameplayScene.PlayUntil(() => scene.Game.SessionData.Score == 5, 7f));

            Assert.False(scene.Game.IsPaused);
            Assert.False(scene.Barier.Destroyed);
        }
    }
}
