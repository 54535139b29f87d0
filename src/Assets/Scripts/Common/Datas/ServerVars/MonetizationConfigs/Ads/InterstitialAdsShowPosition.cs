/*
 * When an interstitial is tried: before the gameplay screen closes, or after the game-over screen
 * shows.
 */
namespace Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads
{
    public enum InterstitialAdsShowPosition
    {
        Undefined = 0,

        BeforeGameplayScreenClose = 1,

        AfterGameoverScreenShow = 2
    }
}
