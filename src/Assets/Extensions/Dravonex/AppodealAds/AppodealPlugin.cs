/*
 * Plugin entry that holds Appodeal settings and, on each CreateAdsProvider call, builds a new
 * AppodealProvider from them, whose construction runs the SDK setup.
 */
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Plugins;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders;

namespace Assets.Extensions.Dravonex.AppodealAds
{
    public class AppodealPlugin : IAdsPlugin, IPlugin
    {
        /// <summary>
        /// Fixed identifier returned by every instance's Identifier property.
        /// </summary>
        public const string IDENTIFIER = "APPODEAL_PLUGIN";

        public AppodealPlugin(IAppodealSettings adsSettings)
        {
            AdsSettings = adsSettings;
        }

        public string Identifier
        {
            get { return IDENTIFIER; }
        }

        public IAppodealSettings AdsSettings { get; protected set; }

        public IAdsProvider CreateAdsProvider()
        {
            return new AppodealProvider(AdsSettings);
        }
    }
}
