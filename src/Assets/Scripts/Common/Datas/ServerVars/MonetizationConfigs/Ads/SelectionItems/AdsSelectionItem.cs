/*
 * One entry in a selection strategy list: a list of ad provider types, stored as given and
 * serialized under "ap".
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads.SelectionItems {
    public class AdsSelectionItem  {
        public AdsSelectionItem() {
        }

        /// <summary>
        /// Keeps a reference to the caller's list, so later changes to that list show up here. An
        /// empty list is allowed, and the default configuration uses it.
        /// </summary>
        public AdsSelectionItem(List<AdsProviderType> adsProviders) {
            AdsProviders = adsProviders;
        }

        [JsonProperty("ap")]
        public List<AdsProviderType> AdsProviders { get; set; }
    }
}
