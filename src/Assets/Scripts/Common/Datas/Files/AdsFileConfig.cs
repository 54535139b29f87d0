/*
 * JSON-mapped ad state for Newtonsoft.Json: the selected indices of each ad kind, a per-day set
 * counter with its timestamp, and gameplay duration. ResetToDefault zeroes everything and stamps
 * the current UTC time.
 */
using System;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Datas.Files {
    public class AdsFileConfig {
        public AdsFileConfig() {
        }

        [JsonProperty("selectedAppLunchInterstitialIndex")]
        public int SelectedAppLunchInterstitialIndex { get; set; }

        [JsonProperty("selectedInterstitialIndex")]
        public int SelectedInterstitialIndex { get; set; }

        [JsonProperty("selectedRewardedIndex")]
        public int SelectedRewardedIndex { get; set; }

        [JsonProperty("selectedBannerIndex")]
        public int SelectedBannerIndex { get; set; }

        [JsonProperty("setsPerDay")]
        public int SetsPerDay { get; set; }

        /// <summary>
        /// The moment that SetsPerDay counts from.
        /// </summary>
        [JsonProperty("setsPerDayDataTime")]
        public DateTime SetsPerDayDataTime { get; set; }

        [JsonProperty("gamePlayDuration")]
        public float GamePlayDuration { get; set; }

        public void ResetToDefault() {
            SelectedAppLunchInterstitialIndex = 0;
            SelectedInterstitialIndex = 0;
            SelectedRewardedIndex = 0;
            SelectedBannerIndex = 0;
            SetsPerDay = 0;
            // UtcNow rather than local time, so the stored stamp does not depend on the device
            // time zone.
            SetsPerDayDataTime = DateTime.UtcNow;
            GamePlayDuration = 0f;
        }
    }
}
