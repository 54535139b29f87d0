/*
 * Contract for a per-platform view of the current user's friends and their scores. It exposes the
 * user's own score, a closest friend, friend users keyed by string, friend scores, and the
 * LowerMeCount and HigherMeCount values. LoadNearFriends takes those two counts and returns a
 * scenario item. Settable Action properties let callers hear closest-friend updates and
 * near-friend loads.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using System;
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.FriendsScoresManagers
{
    public interface IFriendScoresManager
    {
        Action<int> ClosestFriendUpdated { get; set; }

        Action<int, int> NearFriendsLoaded { get; set; }

        SocialScore CurrentSelfScore { get; }

        Dictionary<string, SocialUser> Friends { get; }

        List<SocialScore> FriendScores { get; }

        int LowerMeCount { get; }

        int HigherMeCount { get; }

        SocialPlatformType PlatformType { get; }

        SocialScore ClosestFriend { get; }

        void UpdateClosestFriend(long minScore);

        ISyncScenarioItem LoadingScenarioItem { get; }

        ISyncScenarioItem LoadNearFriends(int lowerMeCount, int higherMeCount);
    }
}
