/*
 * Declares an empty public settings class with no members, so it holds no configuration.
 */
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Datas.Files;
using Assets.PriteLor.Scripts.Core.Configuration;

namespace Assets.Scripts.CommonImpl.Ads.Types {
    public class CreepFBAdsSettings {
    }
}
