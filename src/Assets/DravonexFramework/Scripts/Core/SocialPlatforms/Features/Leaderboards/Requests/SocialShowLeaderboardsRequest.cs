/*
 * Base for a request that shows the leaderboards view, bound by its generic constraints to a
 * matching leaderboard provider, platform provider and settings type.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests
{
    public abstract class SocialShowLeaderboardsRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialShowLeaderboardsRequest
        where TProvider : SocialLeaderboardProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialShowLeaderboardsRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
