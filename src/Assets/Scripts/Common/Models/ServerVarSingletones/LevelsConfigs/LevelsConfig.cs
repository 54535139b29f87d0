/*
 * Holds per-dungeon overrides keyed by an int code and looks one up by location and dungeon index.
 */
using Assets.PriteLor.Scripts.Core.Configuration.JsonConverters;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs
{
    public class LevelsConfig
    {
        public LevelsConfig()
        {
        }

        [JsonProperty("d")]
        public Dictionary<int, DungeonConfig> OverrideDungeons { get; set; }

        public DungeonConfig GetDungeonConfig(DungeonPosition dungeonPosition)
        {
            return GetDungeonConfig(dungeonPosition.LocationIndex, dungeonPosition.DungeonIndex);
        }

        public DungeonConfig GetDungeonConfig(int locationIndex, int dungeonIndex)
        {
            // Both indexes collapse into one dictionary key through
            // DungeonPosition.PositionToCode; a null map or an absent code yields null, so callers
            // must handle null.
            int dungeonCode = DungeonPosition.PositionToCode(locationIndex, dungeonIndex);
            return (OverrideDungeons != null) && OverrideDungeons.ContainsKey(dungeonCode) ? OverrideDungeons[dungeonCode] : null;
        }
    }
}
