using UnityEngine;
using UnityEngine.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Users
{
    /// <summary>
    /// Adapts a Unity IUserProfile to the framework's user type, reading every value through on
    /// each access.
    /// </summary>
    public class GPSocialUser : SocialUser
    {
        private readonly IUserProfile user = null;

        public GPSocialUser(IUserProfile user)
        : base (SocialPlatformType.GooglePlay)
        {
            this.user = user;
        }

        public override string ID
        {
            get
            {
                return user.id;
            }
        }

        /// <summary>
        /// Google Play gives one display name, so Name and Nickname are the same.
        /// </summary>
        public override string Name
        {
            get
            {
                return user.userName;
            }
        }

        public override string Nickname
        {
            get
            {
                return user.userName;
            }
        }

        public override Texture2D Avatar
        {
            get
            {
                return user.image;
            }
        }

        /// <summary>
        /// The profile already holds its image once signed in, so loading only reports it.
        /// </summary>
        public override void LoadAvatar()
        {
            RaiseOnAvatarLoaded();
        }
    }
}
