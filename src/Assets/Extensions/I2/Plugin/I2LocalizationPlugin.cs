using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.Extensions.I2.Plugin
{
    /// <summary>
    /// Registers the I2 Localization extension with the framework under a fixed identifier.
    /// </summary>
    public class I2LocalizationPlugin : IPlugin
    {
        public const string IDENTIFIER = "I2_LOCALIZATION_ARGO_PLUGIN";

        public string Identifier
        {
            get { return IDENTIFIER; }
        }
    }
}
