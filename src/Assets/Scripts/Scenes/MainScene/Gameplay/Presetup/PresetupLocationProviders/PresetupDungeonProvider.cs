using System.Collections.Generic;
using Assets.Scripts.Common.Models.ServerVarSingletones;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders
{
    /// <summary>
    /// Base of the dungeon scripts: each builds its dungeon for a position and holds the boss
    /// shapes and routines it brings to its location.
    /// </summary>
    public abstract class PresetupDungeonProvider
    {
        /// <summary>
        /// Level time of a dungeon in boss test mode, so its bosses come almost at once.
        /// </summary>
        public const float BOSS_TEST_DURATION = 1f;

        /// <summary>
        /// Built anew on each call, so server overrides that arrive later are taken.
        /// </summary>
        public PresetupDungeon GetDungeon(int locationIndex, int dungeonIndex)
        {
            return getDungeon(locationIndex, dungeonIndex);
        }

        public Dictionary<int, List<BossLifeAction>> GetBossActionTypes()
        {
            return getBossActionTypes();
        }

        public Dictionary<int, List<List<int>>> GetBossViewTypes()
        {
            return getBossViewTypes();
        }

        protected abstract PresetupDungeon getDungeon(int locationIndex, int dungeonIndex);

        /// <summary>
        /// Keys are the bosses' action types.
        /// </summary>
        protected abstract Dictionary<int, List<BossLifeAction>> getBossActionTypes();

        /// <summary>
        /// Keys are the bosses' view types; each shape is a list of rows of ten lines, bottom row
        /// first, holding the CreepType of each cell.
        /// </summary>
        protected abstract Dictionary<int, List<List<int>>> getBossViewTypes();

        /// <summary>
        /// The server's override for this position (LevelsConfig) if there is one, else the
        /// dungeon's own values. Boss test mode keeps the dungeon's own values with the level time
        /// cut to BOSS_TEST_DURATION.
        /// </summary>
        protected DungeonConfig getDungeonConfig(int locationIndex, int dungeonIndex, bool bossTestMode, DungeonConfig defaultConfig)
        {
            if (bossTestMode)
            {
                defaultConfig.TotalDuration = BOSS_TEST_DURATION;
                return defaultConfig;
            }

            var overrideConfig = LevelsConfigSingleton.Instance.GameConfig.GetDungeonConfig(locationIndex, dungeonIndex);

            return overrideConfig ?? defaultConfig;
        }
    }
}
