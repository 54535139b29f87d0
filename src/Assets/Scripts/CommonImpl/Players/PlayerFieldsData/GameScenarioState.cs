/*
 * Plain serializable flags and integer indices stored in the player's profile under the listed
 * JSON keys, with no logic beyond ResetToDefault.
 */
using Newtonsoft.Json;

namespace Assets.Scripts.CommonImpl.Players.PlayerFieldsData
{
    public class GameScenarioState
    {
        public GameScenarioState() { }

        [JsonProperty("dailyWordUnlock")]
        public bool DailyWordUnlock
        {
            get;
            set;
        }

        [JsonProperty("gameAwardUnlock")]
        public bool GameAwardUnlock
        {
            get;
            set;
        }

        [JsonProperty("offerIndex")]
        public int OfferIndex
        {
            get;
            set;
        }

        [JsonProperty("gatchaIndex")]
        public int GatchaIndex
        {
            get;
            set;
        }

        [JsonProperty("offerGatchaStartIndex")]
        public int OfferGatchaStartIndex
        {
            get;
            set;
        }

        [JsonProperty("rouletteIndex")]
        public int RouletteIndex
        {
            get;
            set;
        }

        [JsonProperty("offerRouletteStartIndex")]
        public int OfferRouletteStartIndex
        {
            get;
            set;
        }

        public void ResetToDefault()
        {
            // The defaults start with game awards unlocked, the daily word locked, and every index
            // and start index at zero. Player.ResetToDefault calls this right after creating the
            // object.
            GameAwardUnlock = true;
            DailyWordUnlock = false;
            OfferIndex = 0;
            RouletteIndex = 0;
            OfferRouletteStartIndex = 0;
            GatchaIndex = 0;
            OfferGatchaStartIndex = 0;
        }
    }
}
