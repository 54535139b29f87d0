using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
    /// <summary>
    /// Sign-out on one platform.
    /// </summary>
    public interface ISocialDeauthorizeRequest : IRequest
    {
    }
}
