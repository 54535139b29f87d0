using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders
{
    /// <summary>
    /// One location: its dungeon scripts in play order, the list index being the dungeon index.
    /// </summary>
    public abstract class PresetupLocationProvider
    {
        private List<PresetupDungeonProvider> dungeons;

        public List<PresetupDungeonProvider> Dungeons
        {
            get
            {
                if (dungeons == null)
                    dungeons = getDungeons();
                return dungeons;
            }
        }

        /// <summary>
        /// Every dungeon's boss routines together; a key defined twice keeps the later dungeon's.
        /// </summary>
        public Dictionary<int, List<BossLifeAction>> GetBossActionTypes()
        {
            var result = new Dictionary<int, List<BossLifeAction>>();
            foreach (var dungeon in Dungeons)
                foreach (var pair in dungeon.GetBossActionTypes())
                    result[pair.Key] = pair.Value;
            return result;
        }

        public Dictionary<int, List<List<int>>> GetBossViewTypes()
        {
            var result = new Dictionary<int, List<List<int>>>();
            foreach (var dungeon in Dungeons)
                foreach (var pair in dungeon.GetBossViewTypes())
                    result[pair.Key] = pair.Value;
            return result;
        }

        protected abstract List<PresetupDungeonProvider> getDungeons();
    }
}
