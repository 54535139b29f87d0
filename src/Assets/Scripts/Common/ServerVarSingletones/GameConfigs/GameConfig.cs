/*
 * Game-wide settings object that travels as JSON with short keys f1 to f24 plus f15_m. Three
 * durations are stored as whole minutes in non-public fields marked for JSON and are exposed only
 * as TimeSpan properties, which the serializer ignores. The parameterless constructor gives every
 * collection an empty instance, so a deserialized object missing a key still has non-null lists.
 * The full constructor stores the given references without copying them, except roulette sector
 * enums, which become ints. GetRandomWord reads from DailyWords.
 */
using Assets.PriteLor.Scripts.Core.Configuration.JsonConverters;
using Assets.Scripts.Common.Models.PlayerDayAward;
using Assets.Scripts.Common.Roulette;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Common.ServerVarSingletones.GameConfigs
{
    public class GameConfig
    {
        #region minutes

        /// <summary>
        /// Minutes, read back as FreeSpinDuration; JsonProperty makes Newtonsoft serialize this
        /// private field.
        /// </summary>
        [JsonProperty("f1")]
        private int freeSpinDurationMin;
        /// <summary>
        /// Minutes behind StockDuration and DailyMissionDuration; they are protected, but still
        /// serialized through JsonProperty.
        /// </summary>
        [JsonProperty("f3")]
        protected int stockDurationMin;
        [JsonProperty("f5")]
        protected int dailyMissionDurationMin;

        #endregion

        /// <summary>
        /// Newtonsoft picks this constructor and fills values over these empty collections. Numeric
        /// settings and minute fields stay 0 when their keys are absent, so the durations become
        /// TimeSpan.Zero.
        /// </summary>
        public GameConfig()
        {
            DailyWords = new List<string>();
            GatchaSkinCost = new Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions.PiecewiseFloatFunction();
            RouletteSkinCost = new Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions.PiecewiseFloatFunction();
            RouletteItemsSet = new Assets.Scripts.Common.Roulette.RouletteItemsSet();
            DayAwards = new List<DayAward>();
            ScenarioOffers = new List<GameOverSubscreenType>();
            // Ints, not sector enums, matching what the full constructor stores.
            ScenarioRouletteSpins = new List<int>();
            DisabledGameOverSubscreenTypes = new List<GameOverSubscreenType>();
        }

        public GameConfig(
            int freeSpinDurationMin, int freeSpinCount,
            int stockDurationMin,
            List<string> dailyWords, int dailyMissionDurationMin,
            float bonusModeDuration,
            SkinType defaultSkin,
            int gatchaSpinCost, Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions.PiecewiseFloatFunction gatchaSkinCost,
            int rouletteSpinCost, Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions.PiecewiseFloatFunction rouletteSkinCost,
            Assets.Scripts.Common.Roulette.RouletteItemsSet rouletteItemsSet,
            int videoCoinsAmount, int rateCoinsAmount, int facebookCoinsAmount, int twitterCoinsAmount,
            int teltetroCoinsAmount,
            int trialBonusCoinsAmount,
            List<DayAward> dayAwards,
            List<GameOverSubscreenType> scenarioOffers,
            List<RouletteSectorIndex> scenarioRouletteSpins, int scenarioDelaySets, float bgSpeed, float reviveCooldown,
            List<GameOverSubscreenType> disabledGameOverSubscreenTypes)
        {
            this.freeSpinDurationMin = freeSpinDurationMin;
            this.FreeSpinCount = freeSpinCount;

            // The third parameter; GameConfigSingleton passes its lifeDurationMin here.
            this.stockDurationMin = stockDurationMin;

            this.DailyWords = dailyWords;
            this.dailyMissionDurationMin = dailyMissionDurationMin;

            this.BonusModeDuration = bonusModeDuration;

            this.DefaultSkin = defaultSkin;

            this.GatchaSpinCost = gatchaSpinCost;
            this.GatchaSkinCost = gatchaSkinCost;
            this.RouletteSpinCost = rouletteSpinCost;
            this.RouletteSkinCost = rouletteSkinCost;
            this.RouletteItemsSet = rouletteItemsSet;
            this.VideoCoinsAmount = videoCoinsAmount;
            this.RateCoinsAmount = rateCoinsAmount;
            this.FacebookCoinsAmount = facebookCoinsAmount;
            this.TwitterCoinsAmount = twitterCoinsAmount;
            this.TeltetroCoinsAmount = teltetroCoinsAmount;
            this.TrialBonusCoinsAmount = trialBonusCoinsAmount;
            // Lists are kept by reference, so later changes the caller makes to them show through
            // this object.
            this.DayAwards = dayAwards;
            this.ScenarioOffers = scenarioOffers;

            this.BgSpeed = bgSpeed;
            this.ReviveCooldown = reviveCooldown;

            this.DisabledGameOverSubscreenTypes = disabledGameOverSubscreenTypes;

            // A fresh int list is built from the sector enums: in the default, Coins_400, Spins_1
            // and Skin become their underlying int values. A null input throws in the foreach.
            this.ScenarioRouletteSpins = new List<int>();
            foreach (RouletteSectorIndex index in scenarioRouletteSpins)
            {
                this.ScenarioRouletteSpins.Add((int)index);
            }

            this.ScenarioDelaySets = scenarioDelaySets;
        }

        [JsonIgnore]
        public TimeSpan FreeSpinDuration => new TimeSpan(0, freeSpinDurationMin, 0);
        [JsonProperty("f2")]
        public int FreeSpinCount { get; set; }
        [JsonIgnore]
        public TimeSpan StockDuration => new TimeSpan(0, stockDurationMin, 0);
        [JsonProperty("f4")]
        public List<string> DailyWords { get; set; }
        [JsonIgnore]
        public TimeSpan DailyMissionDuration => new TimeSpan(0, dailyMissionDurationMin, 0);
        [JsonProperty("f6")]
        public float BonusModeDuration { get; set; }
        [JsonProperty("f7")]
        public SkinType DefaultSkin { get; set; }

        [JsonProperty("f8")]
        public int GatchaSpinCost { get; set; }

        /// <summary>
        /// The piecewise function is read and written through its own converter rather than the
        /// default contract.
        /// </summary>
        [JsonConverter(typeof(PiecewiseFunctionJsonConverter))]
        [JsonProperty("f9")]
        public Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions.PiecewiseFloatFunction GatchaSkinCost { get; set; }

        [JsonProperty("f10")]
        public int RouletteSpinCost { get; set; }

        [JsonConverter(typeof(PiecewiseFunctionJsonConverter))]
        [JsonProperty("f11")]
        public Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions.PiecewiseFloatFunction RouletteSkinCost { get; set; }

        [JsonProperty("f12")]
        public int VideoCoinsAmount { get; set; }
        [JsonProperty("f13")]
        public int RateCoinsAmount { get; set; }
        [JsonProperty("f14")]
        public int FacebookCoinsAmount { get; set; }
        [JsonProperty("f15")]
        public int TwitterCoinsAmount { get; set; }
        /// <summary>
        /// Key f15_m sits between f15 and f16 rather than taking a new number.
        /// </summary>
        [JsonProperty("f15_m")]
        public int TeltetroCoinsAmount { get; set; }
        [JsonProperty("f16")]
        public int TrialBonusCoinsAmount { get; set; }
        [JsonProperty("f17")]
        public Assets.Scripts.Common.Roulette.RouletteItemsSet RouletteItemsSet { get; set; }
        [JsonProperty("f18")]
        public List<DayAward> DayAwards { get; set; }
        [JsonProperty("f19")]
        public List<GameOverSubscreenType> ScenarioOffers { get; set; }
        [JsonProperty("f20")]
        public List<int> ScenarioRouletteSpins { get; set; }
        [JsonProperty("f21")]
        public int ScenarioDelaySets { get; set; }
        [JsonProperty("f22")]
        public float BgSpeed { get; set; }
        [JsonProperty("f23")]
        public float ReviveCooldown { get; set; }

        [JsonProperty("f24")]
        public List<GameOverSubscreenType> DisabledGameOverSubscreenTypes { get; set; }


        public string GetRandomWord()
        {
            // Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
            // Count - 1; with three words it is 0, 1 or 2. An empty list makes the index 0, and
            // the lookup throws ArgumentOutOfRangeException.
            return DailyWords[UnityEngine.Random.Range(0, DailyWords.Count)];
        }
    }
}
