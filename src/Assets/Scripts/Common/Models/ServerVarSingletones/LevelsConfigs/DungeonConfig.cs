/*
 * Per-dungeon float settings and an invertor toggle, mapped to one- or two-letter JSON keys. The
 * empty constructor serves deserialization and leaves zeros and false for any absent key.
 */
using Assets.PriteLor.Scripts.Core.Configuration.JsonConverters;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs
{
    public class DungeonConfig
    {
        public DungeonConfig()
        {
        }

        /// <summary>
        /// Six float parameters in a row: a positional caller that swaps two of them still
        /// compiles, so argument order has to match this list exactly.
        /// </summary>
        public DungeonConfig(float totalDuration, float chartsPeriodFactor, float startCooldawn, float endCooldawn, float startDuration, float endDuration, bool invertorsEnable)
        {
            TotalDuration = totalDuration;
            ChartsPeriodFactor = chartsPeriodFactor;
            StartCooldawn = startCooldawn;
            EndCooldawn = endCooldawn;
            StartDuration = startDuration;
            EndDuration = endDuration;
            InvertorsEnable = invertorsEnable;
        }

        [JsonProperty("d")]
        public float TotalDuration { get; set; }
        [JsonProperty("p")]
        public float ChartsPeriodFactor { get; set; }
        [JsonProperty("sc")]
        public float StartCooldawn { get; set; }
        [JsonProperty("ec")]
        public float EndCooldawn { get; set; }
        [JsonProperty("sd")]
        public float StartDuration { get; set; }
        [JsonProperty("ed")]
        public float EndDuration { get; set; }

        [JsonProperty("i")]
        public bool InvertorsEnable { get; set; }
    }
}
