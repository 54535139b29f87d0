/*
 * Basis for showing interstitials: game sets or game time, with Undefined at zero.
 */
namespace Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads
{
    public enum InterstitialAdsShowCriterion
    {
        Undefined = 0,

        GameSets = 1,

        GameTime = 2
    }
}
