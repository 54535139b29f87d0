/*
 * Plugin whose one extra member builds a notification provider.
 */
using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.DravonexFramework.Scripts.Core.Notifications
{
    public interface INotificationPlugin : IPlugin
    {
        INotificationProvider CreateNotificationProvider();
    }
}
