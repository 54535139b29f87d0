/*
 * Exercises Player rules that depend on the clock or on unlock state: renewing the daily word,
 * rotating the stock pack, choosing the week award skin, and merging profiles with Append. Each
 * test boots a new data folder through PlayerPersistenceTests.start and works on the manager's
 * current player.
 */
using System;
using System.IO;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.CommonImpl.Players;
using UnityEngine;
using Xunit;

namespace Game.Tests.Persistence
{
    public class PlayerRulesTests
    {
        private readonly Player player;

        public PlayerRulesTests()
        {
            EngineHost.Reset();
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "config-tests", Guid.NewGuid().ToString("N"));
            PlayerPersistenceTests.start();
            player = CreepPlayerManager.Instance.CurrentPlayer;
        }

        [Fact]
        public void TheDailyWordIsReplacedOnceItsMissionHasRunOut()
        {
            player.DailyTargetWord = "Fun";
            player.DailyCurrentWord = "Fu";
            // One minute past DailyMissionDuration, so the mission counts as expired.
            player.DailyMissionDateTime = DateTime.UtcNow - GameConfigSingleton.Instance.GameConfig.DailyMissionDuration - TimeSpan.FromMinutes(1);
            // Taken before the call so the InRange check proves the mission date was reset during
            // ActualizeDailyWord.
            var before = DateTime.UtcNow;

            player.ActualizeDailyWord();

            // Only checks that the new word comes from the configured list; it may match the old
            // one.
            Assert.Contains(player.DailyTargetWord, GameConfigSingleton.Instance.GameConfig.DailyWords);
            Assert.Equal(string.Empty, player.DailyCurrentWord);
            Assert.InRange(player.DailyMissionDateTime, before, DateTime.UtcNow);
        }

        /// <summary>
        /// "Pi" starts "Pixel" and is kept; "Px" does not and is cleared to empty.
        /// </summary>
        [Theory]
        [InlineData("Pi", "Pi")]
        [InlineData("Px", "")]
        public void WithinTheMissionOnlyProgressThatStartsTheWordIsKept(string progress, string kept)
        {
            player.DailyTargetWord = "Pixel";
            player.DailyCurrentWord = progress;
            // A mission date of now keeps the mission running, so the target word must not change.
            player.DailyMissionDateTime = DateTime.UtcNow;

            player.ActualizeDailyWord();

            Assert.Equal("Pixel", player.DailyTargetWord);
            Assert.Equal(kept, player.DailyCurrentWord);
        }

        [Fact]
        public void TheStockPackStaysUntilItIsUnlockedOrExpires()
        {
            // The test expects one hour to be inside StockDuration, so the pack and its start time
            // stay as set.
            var started = DateTime.UtcNow - TimeSpan.FromHours(1);
            player.StockSkinPack = SkinPackType.Famous;
            player.StockDateTime = started;
            player.ActualizeStock();
            Assert.Equal(SkinPackType.Famous, player.StockSkinPack);
            Assert.Equal(started, player.StockDateTime);

            // Once the stocked pack is owned, ActualizeStock moves on to Forest.
            SkinHelper.UnlockSkinPack(SkinPackType.Famous);
            player.ActualizeStock();
            Assert.Equal(SkinPackType.Forest, player.StockSkinPack);

            // When the stock has expired, the still-locked Forest pack stays but its start time is
            // renewed to now.
            player.StockDateTime = DateTime.UtcNow - GameConfigSingleton.Instance.GameConfig.StockDuration - TimeSpan.FromMinutes(1);
            var before = DateTime.UtcNow;
            player.ActualizeStock();
            Assert.Equal(SkinPackType.Forest, player.StockSkinPack);
            Assert.InRange(player.StockDateTime, before, DateTime.UtcNow);
        }

        [Fact]
        public void TheWeekAwardSkinIsALockedSkinOfThePackWithTheFewestLocked()
        {
            // After three unlocks, the only locked skins left in this pack are Raf and Splinter,
            // which makes it the pack with the fewest locked skins.
            SkinHelper.UnlockSkin(SkinType.Don);
            SkinHelper.UnlockSkin(SkinType.Leo);
            SkinHelper.UnlockSkin(SkinType.Mike);

            Assert.Contains(player.GetWeekAwardSkin(), new[] { SkinType.Raf, SkinType.Splinter });
        }

        [Fact]
        public void AppendMergesAnotherProfileAsItsCommentsSay()
        {
            // ResetToDefault gives the other profile the same starting state as a new player
            // before the differences below are applied.
            var other = new Player();
            other.ResetToDefault();
            other.FirstApplicationSession = false;
            other.Rated = true;
            other.Music = false;
            other.UnlockedSkins.Add(SkinType.Mario);
            other.TotalSet = 9;
            other.AwardStorage.Coins = 30;
            other.AddBuyedProduct(ProductType.NoAds);
            other.DailyTargetWord = "Win";
            other.DailyCurrentWord = "W";
            other.DailyMissionDateTime = DateTime.UtcNow;
            // The other profile's mission date is an hour newer, and its daily word and progress
            // are the ones expected after the merge.
            player.DailyMissionDateTime = DateTime.UtcNow - TimeSpan.FromHours(1);
            player.AwardStorage.Coins = 10;
            player.Coins = 700;

            player.Append(other);

            Assert.False(player.FirstApplicationSession);
            Assert.True(player.Rated);
            Assert.False(player.Music);
            // Unlocked skins are combined in order, with Default kept and Mario added.
            Assert.Equal(new[] { SkinType.Default, SkinType.Mario }, player.UnlockedSkins);
            Assert.Equal(9, player.TotalSet);
            // 30, not 40: the other profile's stored award replaces this one's instead of being
            // added to it.
            Assert.Equal(30, player.AwardStorage.Coins);
            Assert.True(player.IsBuyedProduct(ProductType.NoAds));
            Assert.Equal("Win", player.DailyTargetWord);
            Assert.Equal("W", player.DailyCurrentWord);
            // Coins keep this player's 700.
            Assert.Equal(700, player.Coins);
        }
    }
}
