/*
 * Google Play settings layered on the base social settings. They add an app ID, string-keyed maps
 * for leaderboard and achievement IDs, a SaveResolvingError flag, and a float authorize timeout.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using System.Collections.Generic;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders
{
    public interface IGooglePlaySocialSettings : ISocialSettings
    {
        string AppID { get; }

        Dictionary<string, string> LeaderBoardIDs { get; }

        Dictionary<string, string> AchievementsIDs { get; }

        bool SaveResolvingError { get; }

        float AuthorizeTimeout { get; }
    }
}
