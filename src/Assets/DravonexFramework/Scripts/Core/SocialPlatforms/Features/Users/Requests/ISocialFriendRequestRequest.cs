using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
    /// <summary>
    /// Friend request sent to one user.
    /// </summary>
    public interface ISocialFriendRequestRequest : IRequest
    {
    }
}
