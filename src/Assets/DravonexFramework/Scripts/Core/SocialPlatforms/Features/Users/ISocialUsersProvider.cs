/*
 * Contract for user actions on a social platform: authorize, deauthorize, fetch users by ID or
 * fetch friends, and send a friend request. GetUsers and GetFriends return the same request type.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users
{
    public interface ISocialUsersProvider : ISocialFeatureProvider
    {
        ISocialAuthorizeRequest Authorize(bool onStart);

        ISocialDeauthorizeRequest Deauthorize();

        ISocialGetUsersRequest GetUsers(string[] userIDs);
        
        ISocialGetUsersRequest GetFriends();

        ISocialFriendRequestRequest FriendRequest(string userID);
   }
}
