/*
 * Declares the users feature for one platform: authorizing, deauthorizing, fetching users by ID or
 * the current user's friends, and sending a friend request, each returned as a request object,
 * with the platform provider and IsAuthorized coming from the feature base.
 */
namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users
{
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

    public abstract class SocialUsersProvider<TPlatformProvider, TSettings>
        : SocialFeatureProvider<TPlatformProvider, TSettings>, ISocialUsersProvider
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialUsersProvider(TPlatformProvider platformProvider)
            : base(platformProvider)
        {
        }

        public abstract ISocialAuthorizeRequest Authorize(bool onStart);

        public abstract ISocialDeauthorizeRequest Deauthorize();

        /// <summary>
        /// GetUsers and GetFriends share one request type, whose Users list carries the result.
        /// </summary>
        public abstract ISocialGetUsersRequest GetUsers(string[] userIDs);

        public abstract ISocialGetUsersRequest GetFriends();

        public abstract ISocialFriendRequestRequest FriendRequest(string userID);
    }
}
