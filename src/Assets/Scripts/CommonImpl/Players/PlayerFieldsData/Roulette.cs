/*
 * Serializable roulette state inside the player's profile: a free-spin timer and spin count, the
 * skin on offer, per-spin results, coins spent and a win flag. Actualize grants free spins lazily,
 * using FreeSpinDuration and FreeSpinCount from the game config.
 */
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.Skins;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Assets.Scripts.CommonImpl.Players.PlayerFieldsData
{
    public class Roulette
    {
        public Roulette()
        {
            PreviousFreeSpin = DateTime.UtcNow;
            Skin = SkinType.Undefined;
            SkinSpins = new List<bool>();
        }

        [JsonProperty("previousFreeSpin")]
        public DateTime PreviousFreeSpin
        {
            get;
            set;
        }

        [JsonProperty("spinsCount")]
        public int SpinsCount
        {
            get;
            set;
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

        public void Actualize()
        {
            // Grants at most one batch per call. If the last grant is older than FreeSpinDuration,
            // FreeSpinCount spins are added and the timer restarts now. For example, with a
            // 24-hour duration and 50 hours passed, only one batch is added, not two.
            var deltaTime = DateTime.UtcNow - PreviousFreeSpin;
            var freeSpinDuration = GameConfigSingleton.Instance.GameConfig.FreeSpinDuration;
            if (deltaTime > freeSpinDuration)
            {
                SpinsCount += GameConfigSingleton.Instance.GameConfig.FreeSpinCount;
                PreviousFreeSpin = DateTime.UtcNow;
            }
        }

        public void Reset()
        {
            PreviousFreeSpin = DateTime.UtcNow;
            SpinsCount = 0;
            Skin = SkinType.Undefined;
            SkinSpins = new List<bool>();
            SpendCoins = 0;
            Win = false;
        }

        public void Append(Roulette roulette)
        {
            // Copies every value from the argument. SkinSpins is assigned by reference, so both
            // objects then share one list.
            PreviousFreeSpin = roulette.PreviousFreeSpin;
            SpinsCount = roulette.SpinsCount;
            Skin = roulette.Skin;
            SkinSpins = roulette.SkinSpins;
            SpendCoins = roulette.SpendCoins;
            Win = roulette.Win;
        }
    }
}
