using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests
{
    /// <summary>
    /// Sends one score to a leaderboard.
    /// </summary>
    public interface ISocialUpdateScoreRequest : IRequest
    {
    }
}
