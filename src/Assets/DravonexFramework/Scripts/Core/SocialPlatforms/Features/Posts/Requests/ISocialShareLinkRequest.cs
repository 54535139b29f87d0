using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    /// <summary>
    /// Shares a link with its title, description and picture.
    /// </summary>
    public interface ISocialShareLinkRequest : IRequest
    {
    }
}
