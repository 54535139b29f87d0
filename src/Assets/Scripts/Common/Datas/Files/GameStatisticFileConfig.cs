/*
 * Two running totals, sessions and sets, stored as JSON integers that start at zero on
 * construction.
 */
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Datas.Files
{
    public class GameStatisticFileConfig
    {
        public GameStatisticFileConfig() 
        { }

        [JsonProperty("totalSessions")]
        public int TotalSessions { get; set; }

        [JsonProperty("totalSets")]
        public int TotalSets { get; set; }
    }
}
