/*
 * Serializable gatcha state kept in the player's profile: the target skin, per-spin results, coins
 * spent, a win flag and a list of skins. The constructor creates both lists so a new object has
 * none null, and Reset also clears the skin and counters.
 */
using Assets.Scripts.Common.Skins;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Assets.Scripts.CommonImpl.Players.PlayerFieldsData
{
    public class Gatcha
    {
        public Gatcha()
        {
            SkinSpins = new List<bool>();
            UnlockedSkinsShuffle = new List<SkinType>();
        }

        [JsonProperty("skin")]
        public SkinType Skin
        {
            get;
            set;
        }

        [JsonProperty("skinSpins")]
        public List<bool> SkinSpins
        {
            get;
            set;
        }

        [JsonProperty("spendCoins")]
        public int SpendCoins
        {
            get;
            set;
        }

        [JsonProperty("win")]
        public bool Win
        {
            get;
            set;
        }

        [JsonProperty("unlockedSkinsShuffle")]
        public List<SkinType> UnlockedSkinsShuffle
        {
            get;
            set;
        }

        public void Reset()
        {
            Skin = SkinType.Undefined;
            SkinSpins = new List<bool>();
            SpendCoins = 0;
            Win = false;
            UnlockedSkinsShuffle = new List<SkinType>();
        }

        public void Append(Gatcha gatcha)
        {
            // Takes every value from the argument. Both lists are assigned by reference, so the
            // two objects then share the same list instances.
            Skin = gatcha.Skin;
            SkinSpins = gatcha.SkinSpins;
            SpendCoins = gatcha.SpendCoins;
            Win = gatcha.Win;
            UnlockedSkinsShuffle = gatcha.UnlockedSkinsShuffle;
        }
    }
}
