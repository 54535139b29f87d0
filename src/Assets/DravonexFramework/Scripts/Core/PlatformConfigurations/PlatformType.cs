/*
 * Target platforms with explicit integer values, starting at Windows = 0.
 */
namespace Assets.DravonexFramework.Scripts.Core.PlatformConfigurations
{
    public enum PlatformType
    {
        Windows = 0, IOS = 1, GooglePlay = 2, Amazon = 3, WebGL = 4, Vendor = 5, AppleTvOS = 6, Mac = 7
    }
}
