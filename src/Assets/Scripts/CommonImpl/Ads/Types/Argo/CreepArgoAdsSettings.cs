/*
 * Declares an empty settings class with internal access; it has no members to read or set.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Datas.Files;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;


namespace Assets.Scripts.CommonImpl.Ads.Types.Argo {
    class CreepArgoAdsSettings {
    }
}
