using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    /// <summary>
    /// Asks the user to rate the application.
    /// </summary>
    public interface ISocialRateRequest : IRequest
    {
    }
}
