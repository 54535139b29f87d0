/*
 * Exercises SkinHelper's unlock and lock queries and the roulette and gatcha skin extraditions on
 * a new player from PlayerPersistenceTests.start. The extraditions are checked by the pack their
 * pick falls in and by the skin being recorded on the player.
 */
using System;
using System.IO;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Models.Skins.SkinExtradition.SkinExtraditionImpl;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Players;
using UnityEngine;
using Xunit;

namespace Game.Tests.Persistence
{
    public class SkinTests
    {
        private readonly Player player;

        public SkinTests()
        {
            EngineHost.Reset();
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "config-tests", Guid.NewGuid().ToString("N"));
            PlayerPersistenceTests.start();
            player = CreepPlayerManager.Instance.CurrentPlayer;
        }

        [Fact]
        public void UnlockingAPackUnlocksEachOfItsSkinsOnce()
        {
            // Mario is unlocked before its pack, so the pack unlock must not add it a second time.
            SkinHelper.UnlockSkin(SkinType.Mario);
            SkinHelper.UnlockSkinPack(SkinPackType.Plumber);

            Assert.False(SkinHelper.IsPackLocked(SkinPackType.Plumber));
            // Undefined is reported as locked.
            Assert.True(SkinHelper.IsPackLocked(SkinPackType.Undefined));
            Assert.Single(player.UnlockedSkins.FindAll(skin => skin == SkinType.Mario));
            Assert.DoesNotContain(SkinPackType.Plumber, SkinHelper.GetLockedPacks());
            // 50 is the number of skins still locked in the shipped skin list after this pack.
            Assert.Equal(50, SkinHelper.GetLockedSkins().Count);
        }

        [Fact]
        public void RouletteTakesTheMostUnlockedPackThenLeavesItOutNextTime()
        {
            SkinHelper.UnlockSkin(SkinType.Don);
            SkinHelper.UnlockSkin(SkinType.Leo);

            // With two of its skins unlocked, this pack is expected to be chosen, so the pick is
            // one of its three remaining locked skins.
            var first = new RouletteSkinExtradition().ExtraditeSkin();
            Assert.Contains(first, new[] { SkinType.Mike, SkinType.Raf, SkinType.Splinter });
            Assert.Equal(first, player.Roulette.Skin);

            // The second spin must skip the pack used by the previous roulette result and still
            // give a locked skin.
            var second = new RouletteSkinExtradition().ExtraditeSkin();
            Assert.NotEqual(SkinPackType.Turtles, SkinTypeHelper.GetPackType(second));
            Assert.True(SkinHelper.IsSkinLocked(second));
        }

        [Fact]
        public void GatchaTakesALeastUnlockedPackOutsideTheCurrentAndWeekAwardPacks()
        {
            SkinHelper.UnlockSkin(SkinType.Don);
            // Don is unlocked and worn, and Oddish is unlocked too; the pick must come from
            // neither Turtles nor Forest.
            player.CurrentSkin = SkinType.Don;
            SkinHelper.UnlockSkin(SkinType.Oddish);

            var skin = new GatchaSkinExtradition().ExtraditeSkin();

            Assert.NotEqual(SkinPackType.Turtles, SkinTypeHelper.GetPackType(skin));
            Assert.NotEqual(SkinPackType.Forest, SkinTypeHelper.GetPackType(skin));
            Assert.True(SkinHelper.IsSkinLocked(skin));
            Assert.Equal(skin, player.Gatcha.Skin);
        }
    }
}
