/*
 * Ad networks known to the Appodeal setup, with Undefined at zero.
 * IAppodealSettings.DisabledNetworks uses them as keys, and each key maps to the ad kinds switched
 * off for that network.
 */
namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders
{
    public enum AppodealNetworkType
    {
        Undefined = 0,
        AmazonAds = 1,
        Applovin = 2,
        Chartboost = 3,
        Mopub = 4,
        UnityAds = 5,
        Mailru = 6,
        Facebook = 7,
        Adcolony = 8,
        Vungle = 9,
        Yandex = 10,
        Startapp = 11,
        Avocarrot = 12,
        Flurry = 13,
        Pubnative = 14,
        Cheetah = 15,
        InnerActive = 16,
        Revmob = 17
    }

}
