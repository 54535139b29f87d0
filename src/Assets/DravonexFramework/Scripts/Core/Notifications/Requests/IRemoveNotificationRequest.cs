using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.Notifications.Requests
{
    /// <summary>
    /// Removes the notification with the ID that creating it gave.
    /// </summary>
    public interface IRemoveNotificationRequest : IRequest
    {
    }
}
