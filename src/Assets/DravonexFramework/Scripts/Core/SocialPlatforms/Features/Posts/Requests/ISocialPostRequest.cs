using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    /// <summary>
    /// Posts a text with an optional picture.
    /// </summary>
    public interface ISocialPostRequest : IRequest
    {
    }
}
