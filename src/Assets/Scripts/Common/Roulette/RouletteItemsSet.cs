/*
 * Holds the items of one roulette wheel, serialized under the key "i", and picks a slot index at
 * random through RandomHelper.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using Assets.PriteLor.Scripts.Core.Helpers;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Roulette
{
    public class RouletteItemsSet
    {
        public RouletteItemsSet()
        {
            Items = new List<RouletteItem>();
        }

        /// <summary>
        /// Rejects any list whose size is not seven; the parameterless constructor starts with an
        /// empty list and applies no such check.
        /// </summary>
        public RouletteItemsSet(List<RouletteItem> items)
        {
            if(items.Count != 7)
            {
                throw new ArgumentException(String.Format("Fatal Error! RouletteItemsSet.RouletteItemsSet(tems=[{0}]) - items collections size must equals '7'", ListHelper.ToString(", ", items)));
            }
            Items = items;
        }

        [JsonProperty("i")]
        public List<RouletteItem> Items { get; set; }

        /// <summary>
        /// IndexOf matches by reference because RouletteItem does not override Equals. If one
        /// instance sits in two slots, it always resolves to the first.
        /// </summary>
        public int GetRandomIndex()
        {
            RouletteItem item = RandomHelper.GetRandomElement(this.Items);
            return this.Items.IndexOf(item);
        }
    }
}
