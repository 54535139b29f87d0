/*
 * Base for a request that submits a score, bound by its generic constraints to a matching
 * leaderboard provider, platform provider and settings type.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests
{
    public abstract class SocialUpdateScoreRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialUpdateScoreRequest
        where TProvider : SocialLeaderboardProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialUpdateScoreRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
