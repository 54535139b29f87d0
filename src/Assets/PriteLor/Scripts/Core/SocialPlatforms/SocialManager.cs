/*
 * Routes social-platform operations (sign-in, users and friends, posts, achievements,
 * leaderboards) to one provider per platform type, built from the social plugins in the active
 * platform configuration. Init fills the provider dictionary and picks the main platform; every
 * later lookup reads that dictionary, so calls made before Init find no provider. Each operation
 * wraps its platform type or types in a SocialManagerContext, passes a lambda that starts the
 * provider request, and passes a getter that turns the finished request into a SocialResponse, all
 * handed to the inherited DoOne, DoInSeries or DoParallel helper. Providers' user-change events
 * are forwarded through CurrentUserChanged.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Posts;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Responses;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms
{
    /// <summary>
    /// The constraint T : SocialManager&lt;T&gt; lets the base RequestManager be closed over the
    /// concrete subclass, which is why the static IsRequestSuccess calls below spell out the full
    /// RequestManager&lt;SocialManagerContext, ISocialPlatformProvider, T&gt; type.
    /// </summary>
    public abstract class SocialManager<T> : RequestManager<SocialManagerContext, ISocialPlatformProvider, T>, ISocialManager where T : SocialManager<T>
    {
        /// <summary>
        /// At most one provider per platform type; registering a second provider of the same type
        /// replaces the first through the indexer assignment in AddProvider.
        /// </summary>
        private readonly Dictionary<SocialPlatformType, ISocialPlatformProvider> providers = new Dictionary<SocialPlatformType, ISocialPlatformProvider>();

        /// <summary>
        /// Stays Undefined until the first provider is registered in Init and is not changed after
        /// that.
        /// </summary>
        public SocialPlatformType MainPlatformType { get; private set; }

        /// <summary>
        /// Raised with the platform type whose provider reported a user change, whichever
        /// registered provider it came from.
        /// </summary>
        public event SocialCurrentUserChangedEventHandler CurrentUserChanged;

        protected override void Init(GameObject root)
        {
            PlatformConfiguration config = PlatformSettings.Instance.Configuration;

            // Plugins are visited in configuration order, which decides which provider becomes the
            // main platform.
            foreach (var plugin in config.Plugins)
            {
                // Plugins that do not implement ISocialPlugin are skipped, because the as cast
                // gives null for them.
                ISocialPlugin tPlugin = plugin as ISocialPlugin;
                if (tPlugin != null)
                {
                    // A plugin may return null from CreateSocialPlatformProvider; such plugins add
                    // no provider.
                    ISocialPlatformProvider tProvider = tPlugin.CreateSocialPlatformProvider(this);
                    if (tProvider != null)
                    {
                        AddProvider(tProvider);

                        // Only the first provider registered sets the main platform: with plugins
                        // yielding providers of types A then B, MainPlatformType becomes A and
                        // stays A.
                        if (MainPlatformType == SocialPlatformType.Undefined)
                        {
                            MainPlatformType = tProvider.PlatformType;
                        }
                    }
                }
            }
            // Still Undefined here means no plugin produced a provider; the manager stays usable,
            // but every lookup returns null.
            if (MainPlatformType == SocialPlatformType.Undefined)
            {
                DebugController.LogWarning(string.Format("HAVE NOT MAIN PROVIDER FOR {0} CONFIGURATION!!!", config.GetType()));
            }
        }

        /// <summary>
        /// Gives the base class the provider for the context's platform, or null when that platform
        /// type was never registered.
        /// </summary>
        protected override ISocialPlatformProvider GetProvider(SocialManagerContext context)
        {
            return providers.ContainsKey(context.PlatformType) ? providers[context.PlatformType] : null;
        }

        /// <summary>
        /// Copies the dictionary keys into a new array; the order is Dictionary enumeration order,
        /// and an empty dictionary gives an empty array.
        /// </summary>
        public SocialPlatformType[] GetAvailablePlatforms()
        {
            SocialPlatformType[] platformTypes = new SocialPlatformType[providers.Count];
            var index = 0;
            foreach (var platformType in providers.Keys)
            {
                platformTypes[index] = platformType;
                index++;
            }

            return platformTypes;
        }

        private void AddProvider(ISocialPlatformProvider platformProvider)
        {
            // Registration also subscribes this manager to the provider's user changes, so Init is
            // what connects provider events to CurrentUserChanged.
            providers[platformProvider.PlatformType] = platformProvider;
            platformProvider.CurrentUserChanged += OnCurrentUserChanged;
            DebugController.Log("!!!!!!!!!!!!!!!AddDataProvider " + platformProvider.GetType().Name + " [ " + platformProvider.PlatformType + "] !!!!!!!!!!!!");
        }

        private void OnCurrentUserChanged(SocialPlatformType platformType)
        {
            // The null check keeps a provider's user change from throwing when nothing has
            // subscribed to CurrentUserChanged.
            if (CurrentUserChanged != null)
            {
                CurrentUserChanged(platformType);
            }
        }

        /// <summary>
        /// Returns the registered provider's Settings, or null for a platform type with no
        /// provider.
        /// </summary>
        protected ISocialSettings GetSettings(SocialPlatformType platformType)
        {
            return providers.ContainsKey(platformType) ? providers[platformType].Settings : null;
        }

        /// <summary>
        /// onStart is passed through to each provider's Authorize. On success the response item is
        /// read from the provider's CurrentUser after the request ends, not from the request; on
        /// failure the item is null. One response is produced per platform type in the context.
        /// </summary>
        protected IEnumerator Authorize(Action<SocialResponseWithItem<SocialUser>[]> callback, bool onStart, params SocialPlatformType[] platformTypes)
        {
            return DoInSeries(
                SocialManagerContext.Create(platformTypes),
                callback,
                provider => provider.SocialUsersProvider.Authorize(onStart),
                (request, context) => RequestManager<SocialManagerContext, ISocialPlatformProvider, T>.IsRequestSuccess(request) ? new SocialResponseWithItem<SocialUser>(true, context.PlatformType, GetCurrentUser(context.PlatformType)) : new SocialResponseWithItem<SocialUser>(false, context.PlatformType, null));
        }

        /// <summary>
        /// The cast is needed because a method group has no type of its own, so the generic helper
        /// cannot infer the request type from simpleResponse without the explicit ResponseGetter
        /// conversion.
        /// </summary>
        protected IEnumerator Deauthorize(Action<SocialResponse[]> callback, params SocialPlatformType[] platformTypes)
        {
            return DoInSeries(
                SocialManagerContext.Create(platformTypes),
                callback,
                provider => provider.SocialUsersProvider.Deauthorize(),
                (ResponseGetter<ISocialDeauthorizeRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// The result array matches platformTypes index for index; unregistered types give null
        /// entries, no arguments give an empty array, and an explicit null array throws on Length.
        /// </summary>
        public SocialUser[] GetCurrentUsers(params SocialPlatformType[] platformTypes)
        {
            SocialUser[] users = new SocialUser[platformTypes.Length];
            for (int i = 0; i < platformTypes.Length; i++)
            {
                users[i] = GetCurrentUser(platformTypes[i]);
            }
            return users;
        }

        /// <summary>
        /// Returns the user the provider already holds, without sending any request, so it can be
        /// null before authorization.
        /// </summary>
        public SocialUser GetCurrentUser(SocialPlatformType platformType)
        {
            return providers.ContainsKey(platformType) ? providers[platformType].CurrentUser : null;
        }

        /// <summary>
        /// userIDs is captured by the lambda and read only when the helper asks each provider for
        /// its request.
        /// </summary>
        protected IEnumerator GetUsers(string[] userIDs, Action<SocialResponseWithItems<SocialUser>[]> callback, params SocialPlatformType[] platformTypes)
        {
            return getUsers(
                callback,
                platformTypes,
                provider => provider.SocialUsersProvider.GetUsers(userIDs)
                );
        }

        /// <summary>
        /// Shared by GetUsers and GetFriends: both produce an ISocialGetUsersRequest, and success
        /// copies request.Users into the response while failure gives a null item list.
        /// </summary>
        private IEnumerator getUsers(Action<SocialResponseWithItems<SocialUser>[]> callback, SocialPlatformType[] platformTypes, GenerateRequest<ISocialGetUsersRequest> generateRequest)
        {
            return DoParallel(
                SocialManagerContext.Create(platformTypes),
                callback,
                generateRequest,
                (request, context) => RequestManager<SocialManagerContext, ISocialPlatformProvider, T>.IsRequestSuccess(request) ? new SocialResponseWithItems<SocialUser>(true, context.PlatformType, request.Users) : new SocialResponseWithItems<SocialUser>(false, context.PlatformType, null));
        }

        /// <summary>
        /// Goes through getUsers, so friends arrive as the same user-list response type as
        /// GetUsers.
        /// </summary>
        protected IEnumerator GetFriends(Action<SocialResponseWithItems<SocialUser>[]> callback, params SocialPlatformType[] platformTypes)
        {
            return getUsers(
                callback,
                platformTypes,
                provider => provider.SocialUsersProvider.GetFriends()
                );
        }

        /// <summary>
        /// Reports only success or failure per platform, with no data from the request.
        /// </summary>
        protected IEnumerator FriendRequest(string userID, Action<SocialResponse[]> callback, params SocialPlatformType[] platformTypes)
        {
            return DoParallel(
                SocialManagerContext.Create(platformTypes),
                callback,
                provider => provider.SocialUsersProvider.FriendRequest(userID),
                (ResponseGetter<ISocialFriendRequestRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// Targets a single platform through DoOne, so the callback receives one response rather
        /// than an array.
        /// </summary>
        protected IEnumerator Invite(Action<SocialResponse> callback, SocialPlatformType platformType)
        {
            return DoOne(
                SocialManagerContext.Create(platformType),
                callback,
                provider => provider.SocialPostProvider.Invite(),
                (ResponseGetter<ISocialInviteRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// text and texture are captured and passed to the platform's post provider unchanged.
        /// </summary>
        protected IEnumerator Post(string text, Texture2D texture, Action<SocialResponse> callback, SocialPlatformType platformType)
        {
            return DoOne(
                SocialManagerContext.Create(platformType),
                callback,
                provider => provider.SocialPostProvider.Post(text, texture),
                (ResponseGetter<ISocialPostRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// All four link fields are passed through unchanged; the response carries only the success
        /// flag and platform type.
        /// </summary>
        protected IEnumerator ShareLink(string contentUrl, string contentTitle, string contentDescription, string photoUrl, Action<SocialResponse> callback, SocialPlatformType platformType)
        {
            return DoOne(
                SocialManagerContext.Create(platformType),
                callback,
                provider => provider.SocialPostProvider.ShareLink(contentUrl, contentTitle, contentDescription, photoUrl),
                (ResponseGetter<ISocialShareLinkRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// On success the response lists the request IDs the platform returned; on failure the list
        /// is null.
        /// </summary>
        protected IEnumerator SendAppRequest(AppRequestParameters appRequestParameters, Action<SocialResponseWithItems<string>> callback, SocialPlatformType platformType)
        {
            return DoOne(
                SocialManagerContext.Create(platformType),
                callback,
                provider => provider.SocialPostProvider.AppRequest(appRequestParameters),
                (request, context) => RequestManager<SocialManagerContext, ISocialPlatformProvider, T>.IsRequestSuccess(request) ? new SocialResponseWithItems<string>(true, context.PlatformType, request.RequestIDs) : new SocialResponseWithItems<string>(false, context.PlatformType, null));
        }

        /// <summary>
        /// Like Invite, a single-platform call whose response holds no data beyond success and
        /// platform type.
        /// </summary>
        protected IEnumerator Rate(Action<SocialResponse> callback, SocialPlatformType platformType)
        {
            return DoOne(
                SocialManagerContext.Create(platformType),
                callback,
                provider => provider.SocialPostProvider.Rate(),
                (ResponseGetter<ISocialRateRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// Each platform's response carries its request.SocialAchievements on success and null on
        /// failure.
        /// </summary>
        protected IEnumerator GetAchievements(Action<SocialResponseWithItems<SocialAchievement>[]> callback, params SocialPlatformType[] platformTypes)
        {
            return DoParallel(
                SocialManagerContext.Create(platformTypes),
                callback,
                provider => provider.SocialAchievementProvider.GetAchievements(),
                (request, context) => RequestManager<SocialManagerContext, ISocialPlatformProvider, T>.IsRequestSuccess(request) ? new SocialResponseWithItems<SocialAchievement>(true, context.PlatformType, request.SocialAchievements) : new SocialResponseWithItems<SocialAchievement>(false, context.PlatformType, null));
        }

        /// <summary>
        /// The target platform comes from the achievement itself, so a null achievement throws
        /// while the context is built, before any request starts.
        /// </summary>
        protected IEnumerator UpdateAchievement(SocialAchievement achievement, float progress, Action<SocialResponse> callback)
        {
            return DoOne(
                SocialManagerContext.Create(achievement.PlatformType),
                callback,
                provider => provider.SocialAchievementProvider.Update(achievement, progress),
                (ResponseGetter<ISocialUpdateAchievementRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// Single-platform call; the response reports only whether the show request succeeded.
        /// </summary>
        protected IEnumerator ShowAchievements(Action<SocialResponse> callback, SocialPlatformType platformType)
        {
            return DoOne(
                SocialManagerContext.Create(platformType),
                callback,
                provider => provider.SocialAchievementProvider.ShowAchievements(),
                (ResponseGetter<ISocialShowAchievementsRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// Each platform's response carries its request.SocialLeaderboards on success and null on
        /// failure.
        /// </summary>
        protected IEnumerator GetLeaderboards(Action<SocialResponseWithItems<SocialLeaderboard>[]> callback, params SocialPlatformType[] platformTypes)
        {
            return DoParallel(
                SocialManagerContext.Create(platformTypes),
                callback,
                provider => provider.SocialLeaderboardProvider.GetLeaderboards(),
                (request, context) => RequestManager<SocialManagerContext, ISocialPlatformProvider, T>.IsRequestSuccess(request) ? new SocialResponseWithItems<SocialLeaderboard>(true, context.PlatformType, request.SocialLeaderboards) : new SocialResponseWithItems<SocialLeaderboard>(false, context.PlatformType, null));
        }

        /// <summary>
        /// Single-platform call; the response reports only whether the show request succeeded.
        /// </summary>
        protected IEnumerator ShowLeaderboards(Action<SocialResponse> callback, SocialPlatformType platformType)
        {
            return DoOne(
                SocialManagerContext.Create(platformType),
                callback,
                provider => provider.SocialLeaderboardProvider.ShowLeaderboards(),
                (ResponseGetter<ISocialShowLeaderboardsRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// Asks for the scores of specific users; the platform is taken from
        /// leaderboard.PlatformType rather than passed in.
        /// </summary>
        protected IEnumerator GetScores(SocialLeaderboard leaderboard, Action<SocialResponseWithItems<SocialScore>> callback, params string[] userIDs)
        {
            return getScores(
                callback,
                leaderboard,
                provider => provider.SocialLeaderboardProvider.GetScores(leaderboard, userIDs)
                );
        }

        /// <summary>
        /// Asks for a range of count entries starting at from, passed to the provider unchanged;
        /// the platform again comes from the leaderboard.
        /// </summary>
        protected IEnumerator GetScores(SocialLeaderboard leaderboard, int from, int count, Action<SocialResponseWithItems<SocialScore>> callback)
        {
            return getScores(
                callback,
                leaderboard,
                provider => provider.SocialLeaderboardProvider.GetScores(leaderboard, from, count)
                );
        }

        /// <summary>
        /// Shared by both GetScores overloads: success copies request.Scores into the response and
        /// failure gives a null list.
        /// </summary>
        private IEnumerator getScores(Action<SocialResponseWithItems<SocialScore>> callback, SocialLeaderboard leaderboard, GenerateRequest<ISocialGetScoresRequest> generateRequest)
        {
            return DoOne(
                SocialManagerContext.Create(leaderboard.PlatformType),
                callback,
                generateRequest,
                (request, context) => RequestManager<SocialManagerContext, ISocialPlatformProvider, T>.IsRequestSuccess(request) ? new SocialResponseWithItems<SocialScore>(true, context.PlatformType, request.Scores) : new SocialResponseWithItems<SocialScore>(false, context.PlatformType, null));
        }

        /// <summary>
        /// Unlike UpdateAchievement, the leaderboard is named by ID string and the platform must be
        /// passed explicitly.
        /// </summary>
        protected IEnumerator UpdateScore(string leaderboardID, long score, Action<SocialResponse> callback, SocialPlatformType platformType)
        {
            return DoOne(
                SocialManagerContext.Create(platformType),
                callback,
                provider => provider.SocialLeaderboardProvider.UpdateScore(leaderboardID, score),
                (ResponseGetter<ISocialUpdateScoreRequest, SocialResponse>)simpleResponse);
        }

        /// <summary>
        /// Response getter for operations without a payload, keeping only whether the request
        /// succeeded and which platform it ran on.
        /// </summary>
        private static SocialResponse simpleResponse(IRequest request, SocialManagerContext context)
        {
            return new SocialResponse(RequestManager<SocialManagerContext, ISocialPlatformProvider, T>.IsRequestSuccess(request), context.PlatformType);
        }

        /// <summary>
        /// Forwards to the inherited StartCoroutine, so code that holds only an ISocialManager can
        /// run the enumerators the methods above return.
        /// </summary>
        Coroutine ISocialManager.StartCoroutine(IEnumerator enumerator)
        {
            return StartCoroutine(enumerator);
        }
    }
}
