using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests
{
    /// <summary>
    /// Sets one achievement's new progress.
    /// </summary>
    public interface ISocialUpdateAchievementRequest : IRequest
    {
    }
}
