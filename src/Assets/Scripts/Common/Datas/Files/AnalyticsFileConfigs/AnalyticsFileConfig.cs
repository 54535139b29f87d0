/*
 * Plain JSON-serialized records of analytics state, one class per area, each with a parameterless
 * constructor for deserialization and a ResetToDefault that sets first-run values. The day-based
 * classes store a UTC start date and work out PassedDays from it on every read. That count
 * therefore moves with the clock without being saved. Until ResetToDefault runs or JSON fills
 * them, the reference-typed members stay null.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Extensions.Dravonex.DravonexVarServer.Settings;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs
{
    public class AnalyticsContentBurningConfig
    {
        public AnalyticsContentBurningConfig()
        { }

        [JsonProperty("firstLunchDate")]
        public DateTime FirstLunchDate { get; protected set; }
        [JsonProperty("lastAnalyticsDay")]
        public int LastAnalyticsDay { get; set; }


        /// <summary>
        /// Whole days since FirstLunchDate, truncated: 1 day 23 hours gives 1, and a date less than
        /// a day in the future gives 0.
        /// </summary>
        [JsonIgnore] public int PassedDays => (DateTime.UtcNow - FirstLunchDate).Days;


        public void ResetToDefault()
        {
            FirstLunchDate = DateTime.UtcNow;
            // -1 differs from day 0, which is what PassedDays reads right after the reset above.
            LastAnalyticsDay = -1;
        }
    }

    public class AnalyticsDifficultyConfig
    {
        public AnalyticsDifficultyConfig()
        { }

        /// <summary>
        /// Both maps are keyed and valued by int; they and the set stay null until ResetToDefault
        /// or deserialization fills them.
        /// </summary>
        [JsonProperty("levelCompleteAttempts")]
        public Dictionary<int, int> LevelCompleteAttempts { get; set; }
        [JsonProperty("levelCompleteRevives")]
        public Dictionary<int, int> LevelCompleteRevives { get; set; }
        [JsonProperty("completeLevels")]
        public HashSet<int> CompleteLevels { get; set; }


        public void ResetToDefault()
        {
            LevelCompleteAttempts = new Dictionary<int, int>();
            LevelCompleteRevives = new Dictionary<int, int>();
            CompleteLevels = new HashSet<int>();
        }
    }


    public class AnalyticsEngagementFunnelConfig
    {
        public AnalyticsEngagementFunnelConfig()
        { }

        [JsonProperty("enable")]
        public bool Enable { get; set; }
        [JsonProperty("started")]
        public bool Started { get; set; }


        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }
        [JsonProperty("testedVarType")]
        public CreepServerVarType TestedVarType { get; set; }
        [JsonProperty("testedVarValueName")]
        public string TestedVarValueName { get; set; }
        [JsonProperty("playButtonClicked")]
        public bool PlayButtonClicked { get; set; }
        [JsonProperty("lastPlayedLevelIndex")]
        public int LastPlayedLevelIndex { get; set; }
        [JsonProperty("previousPassedDays")]
        public int PreviousPassedDays { get; set; }


        /// <summary>
        /// Days since StartDate, truncated the same way; StartDate is reset along with the funnel,
        /// so the count restarts from 0.
        /// </summary>
        [JsonIgnore] public int PassedDays => (DateTime.UtcNow - StartDate).Days;


        public void ResetToDefault()
        {
            // A reset enables the funnel but leaves it not started, and clears the tested var to
            // Undefined with no value name.
            Enable = true;
            Started = false;

            StartDate = DateTime.UtcNow;
            TestedVarType = CreepServerVarType.Undefined;
            TestedVarValueName = null;
            PlayButtonClicked = false;
            // -1 for both is the value held before any level index or day count has been stored.
            LastPlayedLevelIndex = -1;
            PreviousPassedDays = -1;
        }
    }

    public class AnalyticsShopConfig
    {
        public AnalyticsShopConfig()
        { }
        public void ResetToDefault()
        {
        }
    }

    public class AnalyticsUserActivityConfig
    {
        public AnalyticsUserActivityConfig()
        { }

        [JsonProperty("firstLunchDate")]
        public DateTime FirstLunchDate { get; protected set; }
        [JsonProperty("statisticDay")]
        public int StatisticDay { get; set; }
        [JsonProperty("statisticSetsPerDay")]
        public int StatisticSetsPerDay { get; set; }
        [JsonProperty("statisticSessionsPerDay")]
        public int StatisticSessionsPerDay { get; set; }
        [JsonProperty("statisticCoinsPerDay")]
        public int StatisticCoinsPerDay { get; set; }
        [JsonProperty("weekAwardDay")]
        public int WeekAwardDay { get; set; }
        /// <summary>
        /// Has no JsonProperty, so under Newtonsoft's default opt-out rules it is still written,
        /// under its C# name rather than a short key.
        /// </summary>
        public int WeekAwardDayIndex { get; set; }
        [JsonProperty("weekAwardTaken")]
        public bool WeekAwardTaken { get; set; }


        [JsonIgnore] public int PassedDays => (DateTime.UtcNow - FirstLunchDate).Days;


        public void ResetToDefault()
        {
            // The date must be set before the two PassedDays reads below; that makes both read 0,
            // whereas reading first would count from the previous date or from DateTime.MinValue.
            FirstLunchDate = DateTime.UtcNow;

            StatisticDay = PassedDays;
            StatisticSetsPerDay = 0;
            StatisticSessionsPerDay = 0;
            StatisticCoinsPerDay = 0;

            WeekAwardDay = PassedDays;
            WeekAwardDayIndex = 0;
            WeekAwardTaken = false;
        }
    }
}
