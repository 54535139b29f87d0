/*
 * Models a user of one social platform whose ID, names and avatar come from platform subclasses.
 * Two users are equal only when their concrete type and ID match, and avatar loading reports back
 * through an event that subclasses raise.
 */
namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users
{
    using System;

    using UnityEngine;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

    public abstract class SocialUser : SocialItem
    {
        public abstract string ID { get; }

        public abstract string Name { get; }

        public abstract string Nickname { get; }

        public abstract Texture2D Avatar { get; }

        public event Action OnAvatarLoaded;

        protected SocialUser(SocialPlatformType platformType)
            : base(platformType)
        {
        }

        /// <summary>
        /// Comparing concrete types keeps users of different platform subclasses apart even when
        /// their IDs are the same string.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && GetType() == obj.GetType() && ID == ((SocialUser)obj).ID;
        }

        public override int GetHashCode()
        {
            // Hashes the same two parts Equals compares, so equal users share a hash; ID must not
            // be null or this throws.
            return GetType().GetHashCode() * 37 + ID.GetHashCode();
        }

        public abstract void LoadAvatar();

        protected void RaiseOnAvatarLoaded()
        {
            if (OnAvatarLoaded != null)
            {
                OnAvatarLoaded();
            }
        }
    }
}
