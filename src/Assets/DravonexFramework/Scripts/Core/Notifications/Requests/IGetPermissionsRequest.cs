/*
 * Request that exposes the notification permissions it obtained.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.Notifications.Requests
{
    public interface IGetPermissionsRequest: IRequest
    {
        NotificationPermissions Permissions { get; }
    }
}
