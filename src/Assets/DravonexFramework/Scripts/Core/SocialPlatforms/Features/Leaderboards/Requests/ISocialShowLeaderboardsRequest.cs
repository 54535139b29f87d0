using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests
{
    /// <summary>
    /// Opens the platform's leaderboards view.
    /// </summary>
    public interface ISocialShowLeaderboardsRequest : IRequest
    {
    }
}
