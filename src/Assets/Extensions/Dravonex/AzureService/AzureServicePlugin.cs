/*
 * Plugin that carries Azure service settings under a fixed identifier; AzureSerivceClient.Init
 * picks it out of the platform's configured plugins and reads the app URL from its settings.
 */
using Assets.DravonexFramework.Scripts.Core.Plugins;
namespace Assets.Extensions.Dravonex.AzureService
{
    public class AzureServicePlugin : IPlugin
    {
        public const string IDENTIFIER = "AZURE_SERVICE_ARGO_PLUGIN";

        private readonly IAzureServiceSettings settings;

        public AzureServicePlugin(IAzureServiceSettings settings)
        {
            this.settings = settings;
        }

        public string Identifier
        {
            get { return IDENTIFIER; }
        }

        public IAzureServiceSettings Settings
        {
            get { return settings; }
        }
    }
}
