/*
 * Root for objects tied to one social platform, such as users; it fixes the platform at
 * construction and exposes it read-only.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms
{
    public abstract class SocialItem
    {
        private readonly SocialPlatformType platformType;

        protected SocialItem(SocialPlatformType platformType)
        {
            this.platformType = platformType;
        }

        public SocialPlatformType PlatformType
        {
            get { return platformType; }
        }
    }
}
