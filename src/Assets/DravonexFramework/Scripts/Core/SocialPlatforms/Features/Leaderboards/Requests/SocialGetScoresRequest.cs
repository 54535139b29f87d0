/*
 * Base for a request that fetches leaderboard scores; its constraints bind it to a leaderboard
 * provider, and subclasses expose the fetched scores.
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests
{
    public abstract class SocialGetScoresRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialGetScoresRequest
        where TProvider : SocialLeaderboardProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        public abstract List<SocialScore> Scores { get; }

        protected SocialGetScoresRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
