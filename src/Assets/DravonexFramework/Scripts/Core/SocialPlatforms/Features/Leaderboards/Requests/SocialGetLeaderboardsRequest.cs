/*
 * Base for a request that lists leaderboards, bound by its generic constraints to a matching
 * leaderboard provider, platform provider and settings type.
 */
using Assets.DravonexFramework.Scripts.Core.Helpers;
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests
{
    public abstract class SocialGetLeaderboardsRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialGetLeaderboardsRequest
        where TProvider : SocialLeaderboardProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        /// <summary>
        /// Filled in by each platform's subclass with the leaderboards the request retrieved.
        /// </summary>
        public abstract List<SocialLeaderboard> SocialLeaderboards { get; }

        protected SocialGetLeaderboardsRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
