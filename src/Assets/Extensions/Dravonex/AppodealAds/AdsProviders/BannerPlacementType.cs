/*
 * Banner position on screen: Bottom is 1 and Top is 2, with Undefined at zero.
 */
namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders
{
    public enum BannerPlacementType
    {
        Undefined = 0,
        Bottom = 1,
        Top = 2
    }
}
