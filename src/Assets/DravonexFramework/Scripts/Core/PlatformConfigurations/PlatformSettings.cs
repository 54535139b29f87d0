using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.PlatformConfigurations
{
    /// <summary>
    /// The build's platform settings, loaded from the "Settings" folder, file "PlatformSettings".
    /// The build fills the platform type and the bundle version; the platform type defaults to
    /// GooglePlay. The configuration comes from the IPlatformConfigurationFactory registered in
    /// IoCContainer, built on first use for the platform type and kept.
    /// </summary>
    public class PlatformSettings : SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>
    {
        [SerializeField] private PlatformType platformType = PlatformType.GooglePlay;
        [SerializeField] private string bundleVersion;

        private PlatformConfiguration configuration;

        public PlatformType PlatformType
        {
            get { return platformType; }
        }

        public string BundleVersion
        {
            get { return bundleVersion; }
        }

        public PlatformConfiguration Configuration
        {
            get
            {
                if (configuration == null)
                {
                    configuration = IoCContainer.GetInstance<IPlatformConfigurationFactory>().GetPlatformConfiguration(platformType);
                }

                return configuration;
            }
        }

        public class PathSettings : ISettingsPath
        {
            public string GetFolder()
            {
                return "Settings";
            }

            public string GetFileName()
            {
                return "PlatformSettings";
            }
        }
    }
}
