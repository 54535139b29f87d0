/*
 * Root object of the monetization server variable. It joins the ad selection strategy, stored
 * under "ss", with the ad show strategy, stored under "is". MonetizationServerVarSingleton reads
 * it from JSON and also builds its default instance.
 */
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs {
    public class MonetizationConfig  {
        public MonetizationConfig() {
        }
        
        /// <summary>
        /// Both references are stored as passed. Either one stays null if the parameterless
        /// constructor is used and the JSON lacks its key.
        /// </summary>
        public MonetizationConfig(AdsSelectionStrategyConfig selectionStrategyConfig, 
                                                     AdsShowStrategyConfig adsShowStrategyConfig) {
            SelectionStrategyConfig = selectionStrategyConfig;
            AdsShowStrategyConfig = adsShowStrategyConfig;
        }
        
        [JsonProperty("ss")]
        public AdsSelectionStrategyConfig SelectionStrategyConfig { get; set; }

        [JsonProperty("is")]
        public AdsShowStrategyConfig AdsShowStrategyConfig { get; set; }
    }
}
