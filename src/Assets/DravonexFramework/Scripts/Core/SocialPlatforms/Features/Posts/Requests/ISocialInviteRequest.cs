using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    /// <summary>
    /// Invites friends to the application.
    /// </summary>
    public interface ISocialInviteRequest : IRequest
    {
    }
}
