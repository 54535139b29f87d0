/*
 * Plugin that also exposes a Start call.
 */
namespace Assets.DravonexFramework.Scripts.Core.Plugins
{
    public interface IExecutablePlugin : IPlugin
    {
        void Start();
    }
}
