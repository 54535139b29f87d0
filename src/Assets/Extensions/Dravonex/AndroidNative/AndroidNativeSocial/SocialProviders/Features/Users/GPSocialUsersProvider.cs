using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users.Requests;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Users
{
    /// <summary>
    /// Only sign-in and sign-out are backed here, and the user and friend features return null.
    /// </summary>
    public class GPSocialUsersProvider : SocialUsersProvider<GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialUsersProvider(GooglePlaySocialPlatformProvider platformProvider)
        : base (platformProvider)
        {}

        /// <summary>
        /// Google Play signs in the same way at start and on the player's request, so onStart is
        /// not used.
        /// </summary>
        public override ISocialAuthorizeRequest Authorize(bool onStart)
        {
            return new GPSocialAuthorizeRequest(this);
        }

        /// <summary>
        /// Forgets the signed-in user only; the Play Games session itself stays open.
        /// </summary>
        public override ISocialDeauthorizeRequest Deauthorize()
        {
            return new SimpleSocialDeauthorizeRequest<GPSocialUsersProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>(this);
        }

        public override ISocialGetUsersRequest GetUsers(string[] userIDs)
        {
            return null;
        }

        public override ISocialGetUsersRequest GetFriends()
        {
            return null;
        }

        public override ISocialFriendRequestRequest FriendRequest(string userID)
        {
            return null;
        }
    }
}
