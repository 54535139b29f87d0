using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Extensions.Dravonex.GoogleAdMobAds.AdsProviders;

namespace Assets.Scripts.CommonImpl.Ads.Types.GooglePlay {
  /// <summary>
  /// Declares no members, so an instance carries no per-network values.
  /// </summary>
  public class CreepGAdsSettings {
   
  }
}
