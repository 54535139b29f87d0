/*
 * Chooses the plugin set for a platform. Google Play gets the full set: Android, social, billing,
 * analytics, ads, localization, variable-server and Azure plugins, each built with its own
 * settings object. Any other platform type gets only the variable-server and Azure plugins. Both
 * sets share one bundle identifier.
 */
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Plugins;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Extensions.Dravonex.ArgoVarServer.Settings;
using Assets.Extensions.Dravonex.AndroidNative.AndroidCommon;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial;
using Assets.Extensions.Dravonex.AppodealAds;
using Assets.Extensions.Dravonex.AzureService;
using Assets.Extensions.Dravonex.GameAnalytics;
using Assets.Extensions.Dravonex.UnityBilling;
using Assets.Extensions.I2.Plugin;
using Assets.Scripts.CommonImpl.Analytics;
using Assets.Scripts.CommonImpl.Ads.Types;
using Assets.Scripts.CommonImpl.AzureService;
using Assets.Scripts.CommonImpl.Billing.Types;
using Assets.Scripts.CommonImpl.SocialPlatforms.Types;
using Assets.Scripts.Common.Datas.ServerVars;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs;

namespace Assets.Scripts.CommonImpl.PlatformConfigurations
{
    public class CreepPlatformConfigurationRegistrator : IPlatformConfigurationFactory
    {
        /// <summary>
        /// Bundle identifier passed to every configuration this factory returns, whichever platform
        /// is asked for.
        /// </summary>
        private const string BUNDLE_ID = "com.ellarix.pixeldrop";

        public CreepPlatformConfigurationRegistrator()
        {
        }

        public PlatformConfiguration GetPlatformConfiguration(PlatformType platformType)
        {
            // Only Google Play has its own case; every other value falls through to the minimal
            // configuration below.
            switch (platformType)
            {
                case PlatformType.GooglePlay:
                    // The Appodeal disabled-network list is read from the monetization
                    // server-variable singleton while this array is built, so that singleton's
                    // config must be available before this method is called for Google Play. The
                    // other settings are fixed literals.
                    return new PlatformConfiguration(BUNDLE_ID, new IPlugin[]
                        {
                            new AndroindCommonPlugin(),
                            new AndroidNativeSocialPlugin(new CreepGooglePlaySocialSettings(saveResolvingError: false)),
                            new UnityBillingPlugin(new CreepUnityAndroidBillingSettings(restorePurchasesOnLoadProducts: true, manuallyRestorePurchasesSupport: false)),
                            new GameAnalyticsPlugin(new CreepAnalyticsSettings(enable: true)),
                            new AppodealPlugin(new CreepAppodealSettings(testMode: false, logMode: true, disabledNetworks: ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.MonetizationConfig.SelectionStrategyConfig.AppodealDisabledNetworks)),
                            new I2LocalizationPlugin(),
                            new VarServerPlugin(new CreepVarServerSettings()),
                            new AzureServicePlugin(new CreepAzureServiceSettings()),
                        });
            }

            // Fallback for any platform without a case above: only the variable-server and Azure
            // plugins, with the same settings types as the Google Play set.
            return new PlatformConfiguration(BUNDLE_ID, new IPlugin[]
                {
                    new VarServerPlugin(new CreepVarServerSettings()),
                    new AzureServicePlugin(new CreepAzureServiceSettings()),
                });
        }
    }
}
