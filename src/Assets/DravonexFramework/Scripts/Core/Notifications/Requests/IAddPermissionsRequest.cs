using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.Notifications.Requests
{
    /// <summary>
    /// Asks the user for the given notification permissions.
    /// </summary>
    public interface IAddPermissionsRequest : IRequest
    {
    }
}
