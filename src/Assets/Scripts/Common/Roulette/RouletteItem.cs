/*
 * One roulette slot: a reward type, a count and a chance, serialized under the short JSON keys
 * "t", "ct" and "ch". GetCoins expresses the reward as a coin value using the game config and the
 * current player.
 */
using Assets.DravonexFramework.Scripts.Core;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Helpers;
using Assets.Extensions.Dravonex;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.Players;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Roulette
{
    public class RouletteItem : IChanceProvider
    {
        public RouletteItem() { }

        public RouletteItem(RouletteItemType itemType, int itemCount, float chance)
		{
			ItemType = itemType;
			ItemCount = itemCount;
			Chance = chance;
        }

        [JsonProperty("t")]
        public RouletteItemType ItemType { get; set; }

        [JsonProperty("ct")]
        public int ItemCount { get; set; }

        [JsonProperty("ch")]
        public float Chance { get; set; }

        /// <summary>
        /// Coins are worth their count, and spins are worth count times RouletteSpinCost. A skin
        /// costs the spin cost scaled by RouletteSkinCost's value for the player's unlocked-skin
        /// count, truncated by the int cast. With a spin cost of 100 and a factor of 1.5, costSkin
        /// is 150, so two skins are worth 300. Any other item type is worth 0.
        /// </summary>
        public int GetCoins()
        {
            GameConfig gameConfig = GameConfigSingleton.Instance.GameConfig;
            Player player = CreepPlayerManager.Instance.CurrentPlayer;

            int costSpin = gameConfig.RouletteSpinCost;
            int costSkin = (int)(costSpin * gameConfig.RouletteSkinCost.GetValue(player.UnlockedSkins.Count));

            switch (this.ItemType)
            {
                case RouletteItemType.Coins:
                    return this.ItemCount;

                case RouletteItemType.Skins:
                    return this.ItemCount * costSkin;

                case RouletteItemType.Spins:
                    return this.ItemCount * costSpin;
            }
            return 0;
        }

        /// <summary>
        /// Passes the Json.NET text of this item through MiniJSON.Serialize.
        /// </summary>
        public override string ToString()
        {
            return MiniJSON.Serialize(JsonConvert.SerializeObject(this));
        }
    }
}
