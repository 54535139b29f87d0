using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.Extensions.Dravonex.UnityBilling
{
    /// <summary>
    /// Plugin entry point of Unity's in-app purchasing. Every CreateBillingProvider call builds a
    /// new UnityBillingProvider over the same settings.
    /// </summary>
    public class UnityBillingPlugin : IBillingPlugin, IPlugin
    {
        public const string IDENTIFIER = "UNITY_BILLING_PLUGIN";

        public UnityBillingPlugin(IUnityBillingSettings settings)
        {
            Settings = settings;
        }

        public string Identifier
        {
            get { return IDENTIFIER; }
        }

        public IUnityBillingSettings Settings { get; protected set; }

        public IBillingProvider CreateBillingProvider()
        {
            return new UnityBillingProvider(Settings);
        }
    }
}
