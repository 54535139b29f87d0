using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests
{
    /// <summary>
    /// Opens the platform's achievements view.
    /// </summary>
    public interface ISocialShowAchievementsRequest : IRequest
    {
    }
}
