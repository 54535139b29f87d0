/*
 * Plugin whose one extra member builds a billing provider.
 */
using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.DravonexFramework.Scripts.Core.Billing
{
    public interface IBillingPlugin : IPlugin
    {
        IBillingProvider CreateBillingProvider();
    }
}
