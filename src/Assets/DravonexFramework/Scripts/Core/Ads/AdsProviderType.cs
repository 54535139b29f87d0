/*
 * Ad networks with explicit integer values, so each number stays the same even if members are
 * reordered; zero means undefined.
 */
namespace Assets.DravonexFramework.Scripts.Core.Ads
{
    public enum AdsProviderType
    {
        Undefined = 0, Dravonex = 1, GoogleAds = 2, Chartboost = 3, Vungle = 4, FyberImage = 5, FyberVideo = 6, AppLovin = 7, 
        UnityAds = 8, InMobi = 9, MNectar = 10, AdsColony = 11, Tapdaq = 12, Appodeal = 13
    }
}
