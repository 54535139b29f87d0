/*
 * Plugin whose one extra member builds a cloud provider.
 */
using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.DravonexFramework.Scripts.Core.Clouds
{
    public interface ICloudPlugin : IPlugin
    {
        ICloudProvider CreateCloudProvider();
    }
}
