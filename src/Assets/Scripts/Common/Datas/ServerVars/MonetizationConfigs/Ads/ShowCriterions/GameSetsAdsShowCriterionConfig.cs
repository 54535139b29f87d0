/*
 * Three integer counts for the game-sets show criterion, each serialized under a two-letter key.
 * The default configuration creates it with 3, 1 and 1 in constructor order. It has no logic;
 * reading the counts is left to code that consumes them.
 */
namespace Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads.ShowCriterions {
    public class GameSetsAdsShowCriterionConfig {
        public GameSetsAdsShowCriterionConfig() {
        }

        public GameSetsAdsShowCriterionConfig(int sessionSetsCountBeforeShowInFirstSession,
                                              int sessionSetsCountBeforeShow,
                                              int sessionSetsStep) {
            SessionSetsCountBeforeShowInFirstSession = sessionSetsCountBeforeShowInFirstSession;
            SessionSetsCountBeforeShow = sessionSetsCountBeforeShow;
            SessionSetsStep = sessionSetsStep;
        }

        /// <summary>
        /// The attribute is written with its full namespace because this file has no using
        /// directive for Newtonsoft.Json.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fs")]
        public int SessionSetsCountBeforeShowInFirstSession { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ns")]
        public int SessionSetsCountBeforeShow { get; set; }
        
        [Newtonsoft.Json.JsonProperty("ss")]
        public int SessionSetsStep { get; set; }
    }
}
