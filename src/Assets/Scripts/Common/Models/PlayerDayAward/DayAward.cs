/*
 * A day's award: a list of items, each pairing an award type with a count, serialized under the
 * short keys "i", "t" and "c".
 */
#pragma warning disable CS0414


using System.Collections.Generic;
using Newtonsoft.Json;


namespace Assets.Scripts.Common.Models.PlayerDayAward {
    public class DayAward {
        /// <summary>
        /// Starts with an empty list, so an award built this way or by Json.NET has a non-null
        /// Items even when the key is absent. The other constructor stores whatever list it
        /// receives, including null.
        /// </summary>
        public DayAward() {
            Items = new List<DayAwardItem>();
        }
        
        public DayAward(List<DayAwardItem> items) {
            Items = items;
        }

        [JsonProperty("i")]
        public List<DayAwardItem> Items { get; set; }
    }

    public class DayAwardItem {
        public DayAwardItem() {
        }
        
        public DayAwardItem(DayAwardItemType itemType, int itemCount) {
            ItemType = itemType;
            ItemCount = itemCount;
        }
         
        [JsonProperty("t")]
        public DayAwardItemType ItemType { get; set; }
        
        [JsonProperty("c")]
        public int ItemCount { get; set; }
    }
}
