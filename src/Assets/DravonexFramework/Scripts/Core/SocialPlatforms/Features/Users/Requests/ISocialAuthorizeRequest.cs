using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
    /// <summary>
    /// Sign-in on one platform; on success the platform provider holds the signed-in user.
    /// </summary>
    public interface ISocialAuthorizeRequest : IRequest
    {
    }
}
