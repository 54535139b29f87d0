/*
 * Checks the walk order, running index, clamping and dungeon contents of the PresetupLocations
 * instance against the three-location layout. The engine host is reset before each test.
 * Out-of-range positions are pulled back onto real dungeons. Scripted dungeons come with their
 * style, their single level and their bosses.
 */
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Xunit;

namespace Game.Tests.Gameplay
{
    /// <summary>
    /// Three locations of 10, 7 and 7 dungeons.
    /// </summary>
    public class PresetupLocationsTests
    {
        /// <summary>
        /// Read in a field initializer, which runs before the constructor body, so the instance is
        /// fetched before the engine reset below.
        /// </summary>
        private readonly PresetupLocations locations = PresetupLocations.Instance;

        public PresetupLocationsTests()
        {
            UnityEngine.EngineHost.Reset();
        }

        [Fact]
        public void TheWalkGoesThroughEachLocationInTurnAndEndsAfterTheLastDungeon()
        {
            Assert.Equal(new DungeonPosition(0, 1), locations.GetNextPosition(new DungeonPosition(0, 0)));
            // (0, 9) is the last dungeon of location 0, so the next step opens the first dungeon
            // of location 1.
            Assert.Equal(new DungeonPosition(1, 0), locations.GetNextPosition(new DungeonPosition(0, 9)));
            Assert.Equal(new DungeonPosition(2, 6), locations.MaxPosition);
            Assert.Null(locations.GetNextPosition(locations.MaxPosition));
            // The index counts every dungeon before the position. Location 0's 10 dungeons plus
            // dungeon 2 of location 1 give 12. The last dungeon (2, 6) gives 10 + 7 + 6 = 23.
            Assert.Equal(12, locations.GetPositionIndex(new DungeonPosition(1, 2)));
            Assert.Equal(23, locations.GetPositionIndex(locations.MaxPosition));
        }

        /// <summary>
        /// Each row gives the input location and dungeon, then the expected ones. A valid position
        /// is returned unchanged. A dungeon past its location's end drops to that location's last
        /// (12 to 9, 7 to 6). A location past the last one lands on MaxPosition.
        /// </summary>
        [Theory]
        [InlineData(0, 4, 0, 4)]
        [InlineData(0, 12, 0, 9)]
        [InlineData(1, 7, 1, 6)]
        [InlineData(5, 0, 2, 6)]
        public void PositionsPastTheContentComeBackToItsLastDungeon(int location, int dungeon, int normalLocation, int normalDungeon)
        {
            Assert.Equal(new DungeonPosition(normalLocation, normalDungeon), locations.NormalizePosition(new DungeonPosition(location, dungeon)));
        }

        [Fact]
        public void EachDungeonIsBuiltFromItsScriptWithItsBosses()
        {
            var dungeon = locations.GetDungeon(new DungeonPosition(0, 5));

            Assert.Equal(PresetupDungeonStyle.SmallBoss, dungeon.DungeonStyle);
            // The dungeon has exactly one level. The level is checked for its 40 s length and the
            // view types of its four bosses in order.
            var level = Assert.Single(dungeon.Levels);
            Assert.Equal(40f, level.TotalDuration);
            Assert.Equal(new[] { 0, 6, 7, 8 }, level.Bosses.ConvertAll(boss => boss.ViewType));
            // Dungeon 9, the last of location 0, is the big-boss one, while dungeon 5 is a
            // small-boss one.
            Assert.Equal(PresetupDungeonStyle.BigBoss, locations.GetDungeon(new DungeonPosition(0, 9)).DungeonStyle);
        }
    }
}
