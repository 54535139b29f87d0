/*
 * Checks which plugins each platform's configuration carries. The build here resolves to Google
 * Play with eight plugins; any other platform gets only the var server and Azure plugins.
 */
using System;
using System.IO;
using System.Linq;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex.AndroidNative.AndroidCommon;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial;
using Assets.Extensions.Dravonex.AppodealAds;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Extensions.Dravonex.AzureService;
using Assets.Extensions.Dravonex.GameAnalytics;
using Assets.Extensions.Dravonex.UnityBilling;
using Assets.Extensions.I2.Plugin;
using Assets.Scripts.CommonImpl.PlatformConfigurations;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
    public class CreepPlatformConfigurationRegistratorTests
    {
        public CreepPlatformConfigurationRegistratorTests()
        {
            EngineHost.Reset();
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "platform-tests", Guid.NewGuid().ToString("N"));
            // Walks up from the test binaries until a folder holding src/Assets appears; the
            // game's Resources folder lies under it.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "src", "Assets")))
                dir = dir.Parent;
            EngineHost.ResourcesFolder = Path.Combine(dir.FullName, "src", "Assets", "Resources");
        }

        [Fact]
        public void BuildHereGetsTheGooglePlayPluginSet()
        {
            CreepsBootstrapController.RegisterTypes();

            var settings = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance;

            Assert.Equal(PlatformType.GooglePlay, settings.PlatformType);
            // Assert.Equal compares the sequences in order, so the plugins' order is checked as
            // well as their set.
            Assert.Equal(
                new[]
                {
                    typeof(AndroindCommonPlugin), typeof(AndroidNativeSocialPlugin), typeof(UnityBillingPlugin),
                    typeof(GameAnalyticsPlugin), typeof(AppodealPlugin), typeof(I2LocalizationPlugin),
                    typeof(VarServerPlugin), typeof(AzureServicePlugin)
                },
                settings.Configuration.Plugins.Select(p => p.GetType()));
            // Two reads of Configuration must give the same object, not a rebuilt one.
            Assert.Same(settings.Configuration, settings.Configuration);
        }

        [Fact]
        public void OtherPlatformsGetOnlyVarServerAndAzure()
        {
            var registrator = new CreepPlatformConfigurationRegistrator();

            var configuration = registrator.GetPlatformConfiguration(PlatformType.IOS);

            Assert.Equal(new[] { typeof(VarServerPlugin), typeof(AzureServicePlugin) }, configuration.Plugins.Select(p => p.GetType()));
            // IOS shares Google Play's BungleID even though its plugin list differs.
            Assert.Equal(registrator.GetPlatformConfiguration(PlatformType.GooglePlay).BungleID, configuration.BungleID);
        }
    }
}
