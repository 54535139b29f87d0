using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex.AzureService;

namespace AzureCommon
{
    public static class AzureHelper
    {
        /// <summary>
        /// Files are served by the same service as the API, under files/; for example catalog
        /// "ads-googleplay" and file "Checksum.json" give "&lt;AppUrl&gt;files/ads-googleplay/Checksum.json".
        /// </summary>
        public static string GetFileUrl(string catalog, string fileName)
        {
            AzureServicePlugin plugin = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.Configuration.GetPlugin<AzureServicePlugin>();
            return string.Format("{0}files/{1}/{2}", plugin.Settings.AppUrl, catalog, fileName);
        }
    }
}
