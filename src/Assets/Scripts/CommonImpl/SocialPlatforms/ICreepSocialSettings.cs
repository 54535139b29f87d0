/*
 * Social settings that key leaderboard IDs by the LeaderboardType enum, where the Google Play
 * settings use string keys.
 */
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using System.Collections.Generic;

namespace Assets.Scripts.CommonImpl.SocialPlatforms
{
    public interface ICreepSocialSettings : ISocialSettings
    {
        Dictionary<LeaderboardType, string> LeaderBoardIDs { get; }
    }
}
