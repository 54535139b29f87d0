/*
 * Loads and keeps the leaderboard scores ranked around the current user of one platform, plus user
 * records for the people in that window. LoadNearFriends runs four steps in order: fetch the
 * user's own score, fetch the scores ranked around it, fetch user records not yet cached, then
 * notify listeners. The steps share a success flag and a score map through closures, and each step
 * checks the flag before doing work. Loaded scores go into AllScores and, once their users are
 * known, into FriendScores sorted by rank, which UpdateClosestFriend and listeners read. A change
 * of current user on the same platform drops the loaded scores and stops any load in progress.
 */
#pragma warning disable 168

using System;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.FriendsScoresManagers
{
    using System.Collections.Generic;

    using Assets.DravonexFramework.Scripts.Core.IoC;

    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;

    using Responses;

    using Assets.DravonexFramework.Scripts.Core.SyncCodes;
    using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
    using SyncCodes.SyncScenario.Implementations;

    using Features.Users;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.FriendsScoresManagers;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

    using Debug = global::DravonexFramework.DebugController;

    public class FriendScoresManager : IFriendScoresManager
    {
        /// <summary>
        /// Receives the index into AllScores chosen by UpdateClosestFriend, or -1 when no score
        /// qualifies.
        /// </summary>
        public Action<int> ClosestFriendUpdated { get; set; }
        /// <summary>
        /// Receives the lower and higher counts passed to LoadNearFriends, not the counts measured
        /// from the response.
        /// </summary>
        public Action<int, int> NearFriendsLoaded { get; set; }

        public SocialScore CurrentSelfScore { get; private set; }

        /// <summary>
        /// Cache of user records by ID, filled in the third step; it survives a change of current
        /// user, so later loads skip users already fetched.
        /// </summary>
        public Dictionary<string, SocialUser> Friends { get; private set; }
        /// <summary>
        /// Kept in ascending Rank order by updateScore and holds only scores whose users are in
        /// Friends, including the current user's own entry when the window returned it.
        /// </summary>
        public List<SocialScore> FriendScores { get; private set; }

        /// <summary>
        /// Every score of the last loaded window in the score map's enumeration order; null before
        /// the third step first runs and after a user change.
        /// </summary>
        public List<SocialScore> AllScores { get; private set; }

        /// <summary>
        /// Number of entries returned after the current user's in the last window response; left
        /// unchanged when the user is missing from it.
        /// </summary>
        public int LowerMeCount { get; private set; }

        /// <summary>
        /// Number of entries returned before the current user's in that response.
        /// </summary>
        public int HigherMeCount { get; private set; }
        private readonly SocialPlatformType platformType;

        public FriendScoresManager(SocialPlatformType platformType)
        {
            Friends = new Dictionary<string, SocialUser>();
            FriendScores = new List<SocialScore>();
            this.platformType = platformType;
            // ISocialManager is resolved here, so it must be registered before this manager is
            // built; the subscription lets onUserChanged reset the loaded state.
            var manager = IoCContainer.GetInstance<ISocialManager>();
            manager.CurrentUserChanged += onUserChanged;
        }

        public SocialPlatformType PlatformType
        {
            get { return platformType; }
        }

        public SocialScore ClosestFriend
        {
            get { return closestFriend; }
        }

        /// <summary>
        /// Example: with AllScores values 500, 300, 100 and minScore 250, the scan from the end
        /// skips 100, stops at 300, stores that score and reports index 1.
        /// </summary>
        public void UpdateClosestFriend(long minScore)
        {
            closestFriend = null;
            int index = -1;
            if (AllScores != null)
            {
                // Stays -1 after the loop if no score reaches minScore, as it does when nothing
                // is loaded.
                index = AllScores.Count - 1;
                for (; index >= 0; index--)
                {
                    if (AllScores[index].Value >= minScore)
                    {
                        closestFriend = AllScores[index];
                        break;
                    }
                }
            }

            if (ClosestFriendUpdated != null)
            {
                ClosestFriendUpdated(index);
            }
        }

        public ISyncScenarioItem LoadingScenarioItem { get; private set; }

        public ISyncScenarioItem LoadNearFriends(int lowerMeCount, int higherMeCount)
        {
            // Without a current user there is no ID to anchor the window, so nothing starts and
            // null is returned.
            if (GetCurrentUser() == null)
            {
                return null;
            }

            // The window counts the current user as well: lower 2 and higher 3 ask for 6 entries.
            int neededFriendsCount = higherMeCount + lowerMeCount + 1;

            Dictionary<string, SocialScore> scores = new Dictionary<string, SocialScore>(neededFriendsCount);

            bool sequenceSuccess = true;
            // Only one load is tracked at a time; the previous one is stopped before the field
            // points at the new sequence.
            if (LoadingScenarioItem != null)
            {
                LoadingScenarioItem.Stop();
            }

            // Steps are handed over as factories rather than started requests, so each reads
            // sequenceSuccess, CurrentSelfScore and scores when it is invoked, not now.
            LoadingScenarioItem = new SyncScenario(
                new LazyCoroutineScenarioItem( () => IoCContainer
                            .GetInstance<ISocialScoreManager>()
                            .GetScores(platformType, scoreResponse =>
                                                     {
                                                         Debug.Log("get my score " + scoreResponse.IsSuccess);
                                                         // A failed or empty reply ends the whole sequence:
                                                         // the flag makes later factories return null and the
                                                         // scenario is stopped.
                                                         if (!scoreResponse.IsSuccess
                                                             || scoreResponse.Items.Count == 0)
                                                         {
                                                             sequenceSuccess = false;
                                                             LoadingScenarioItem.Stop();
                                                             return;
                                                         }

                                                         // Only the first item is used, since the query names
                                                         // just the current user's ID.
                                                         CurrentSelfScore = scoreResponse.Items[0];
                                                     }, new[] { GetCurrentUser().ID }), true ),
                new LazyCoroutineScenarioItem(
                    () =>
                            {
                                // The window fetch is skipped without a self score, because its
                                // start rank is taken from it.
                                if (sequenceSuccess == false || CurrentSelfScore == null)
                                {
                                    return null;
                                }

                                // The window starts higherMeCount ranks above the user's own rank
                                // and spans neededFriendsCount entries: rank 10 with higher 3 and
                                // lower 2 asks for 6 entries from rank 7.
                                return IoCContainer
                                    .GetInstance<ISocialScoreManager>()
                                    .GetScores(
                                                       platformType,
                                                       (scoreResponse) =>
                                                       {
                                                           Debug.Log("get  scores " + scoreResponse.IsSuccess);
                                                           // The current user is checked again because it may
                                                           // have been cleared while the request was pending.
                                                           if (!scoreResponse.IsSuccess || scoreResponse.Items.Count == 0
                                                               || GetCurrentUser() == null)
                                                           {
                                                               sequenceSuccess = false;
                                                               LoadingScenarioItem.Stop();
                                                               return;
                                                           }

                                                           string currentUserId = GetCurrentUser().ID;
                                                           for (int i = 0; i < scoreResponse.Items.Count; i++)
                                                           {
                                                               // Example: 6 entries with the user at index 3 give
                                                               // HigherMeCount 3 and LowerMeCount 2; these come
                                                               // from what was returned, so they can differ from
                                                               // the counts requested.
                                                               if (scoreResponse.Items[i].UserID == currentUserId)
                                                               {
                                                                   LowerMeCount =
                                                                       scoreResponse.Items.Count - i - 1;
                                                                   HigherMeCount = i;
                                                               }

                                                               // Keyed by user ID, so a repeated user keeps only
                                                               // its last entry.
                                                               scores[scoreResponse.Items[i].UserID] =
                                                                   scoreResponse.Items[i];
                                                           }
                                                       },
                                                       CurrentSelfScore.Rank - higherMeCount,
                                                       neededFriendsCount
                                                   );

                            }, true),
                new LazyCoroutineScenarioItem(
                    () =>
                    {
                        Debug.Log("get friends. sequenceSuccess" + sequenceSuccess);
                        if (sequenceSuccess == false)
                        {
                            return null;
                        }

                        var notLoadedUserIds = new List<string>(scores.Count);
                        // FriendScores is rebuilt from this window: cached users are inserted now,
                        // the rest after their records arrive.
                        FriendScores.Clear();
                        foreach (SocialScore score in scores.Values)
                        {
                            if (!Friends.ContainsKey(score.UserID))
                            {
                                notLoadedUserIds.Add(score.UserID);
                            }
                            else
                            {
                                updateScore(score);
                            }
                        }

                        // AllScores is set before user records load, so UpdateClosestFriend can
                        // use it even if that fetch fails.
                        AllScores = new List<SocialScore>(scores.Values);

                        // When every user is already cached there is nothing to fetch and the step
                        // ends without a request.
                        if (notLoadedUserIds.Count == 0)
                        {
                            return null;
                        }

                        return IoCContainer
                            .GetInstance<ISocialUsersManager>()
                            .GetUsers(
                                      platformType,
                                      (usersResponse) =>
                                      {
                                          // The reply holds several results; the first
                                          // unsuccessful one ends processing and leaves any later
                                          // results unread.
                                          foreach (var result in usersResponse)
                                          {
                                              Debug.Log("get friends. scoreResponse" + result.IsSuccess);
                                              if (!result.IsSuccess)
                                              {
                                                  return;
                                              }

                                              for (int i = 0; i < result.Items.Count; i++)
                                              {
                                                  // Caching the record before inserting the score
                                                  // keeps FriendScores limited to known users.
                                                  Friends[result.Items[i].ID] = result.Items[i];
                                                  updateScore(scores[result.Items[i].ID]);
                                              }
                                          }
                                      },
                                      notLoadedUserIds.ToArray()
                                  );
                    }, true),
                new ActionScenarioItem(() =>
                        {
                            if (NearFriendsLoaded != null)
                            {
                                NearFriendsLoaded(lowerMeCount, higherMeCount);
                            }
                        })
			);

            // Starts the sequence and returns that same item, so callers keep a handle they can
            // stop.
            return LoadingScenarioItem.PlayAndReturnSelf();
        }

        private SocialUser GetCurrentUser()
        {
            // Looked up on each call so it reflects the manager's current user for this platform
            // at that moment.
            return IoCContainer.GetInstance <ISocialManager>().GetCurrentUser(platformType);
        }

        private void updateScore(SocialScore newScore)
        {
            // Removing the user's old entry first keeps a single score per user.
            FriendScores.RemoveAll((sc) => sc.UserID == newScore.UserID);

            bool added = false;
            // Inserts before the first entry with a larger Rank to keep ascending order: ranks 3,
            // 7, 9 plus 5 give 3, 5, 7, 9; an equal rank lands after the existing one, and a new
            // largest rank is appended.
            for (int i = 0; i < FriendScores.Count; i++)
            {
                if (newScore.Rank < FriendScores[i].Rank)
                {
                    added = true;
                    FriendScores.Insert(i, newScore);
                    break;
                }
            }

            if (added == false)
            {
                FriendScores.Add(newScore);
            }
        }

        private void onUserChanged(SocialPlatformType changingPlatformType)
        {
            // Changes on other platforms are ignored; for this one the window, self score and
            // closest friend are dropped and any load is stopped, while the Friends cache is kept.
            if (changingPlatformType == platformType)
            {
                AllScores = null;
                FriendScores.Clear();
                closestFriend = null;
                CurrentSelfScore = null;
                if (LoadingScenarioItem != null)
                {
                    LoadingScenarioItem.Stop();
                }
            }
        }

        /// <summary>
        /// Backing field for ClosestFriend, set only by UpdateClosestFriend and cleared on a user
        /// change.
        /// </summary>
        private SocialScore closestFriend;
    }

    public static class FriendScoresHelper
    {
        /// <summary>
        /// Widens the window by adding to the last measured counts: LowerMeCount 2 and
        /// HigherMeCount 3 with LoadMoreFriends(5, 0) calls LoadNearFriends(7, 3), which asks for
        /// 11 entries.
        /// </summary>
        public static ISyncScenarioItem LoadMoreFriends(this IFriendScoresManager manager, int lowerCount, int higherCount)
        {
            return manager.LoadNearFriends(manager.LowerMeCount + lowerCount, manager.HigherMeCount + higherCount);
        }
    }
}
