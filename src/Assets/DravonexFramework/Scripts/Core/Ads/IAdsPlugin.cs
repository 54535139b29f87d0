/*
 * Plugin that adds a factory method for an ads provider to the base plugin identity.
 */
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.DravonexFramework.Scripts.Core.Ads
{
    public interface IAdsPlugin : IPlugin
    {
        IAdsProvider CreateAdsProvider();
    }
}
