/*
 * Request context naming the platform a social manager call targets; instances come only from the
 * static Create methods, because the constructor is private.
 */
namespace Assets.PriteLor.Scripts.Core.SocialPlatforms
{
    using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

    public class SocialManagerContext : IRequestContext
    {
        public readonly SocialPlatformType PlatformType;

        private SocialManagerContext(SocialPlatformType plathformType)
        {
            PlatformType = plathformType;
        }

        public static SocialManagerContext Create(SocialPlatformType platformType)
        {
            return new SocialManagerContext(platformType);
        }

        /// <summary>
        /// Builds one context per platform type in the same order, so contexts[i] matches
        /// platformTypes[i]; an empty array gives an empty result and a null array throws.
        /// </summary>
        public static SocialManagerContext[] Create(SocialPlatformType[] platformTypes)
        {
            SocialManagerContext[] contexts = new SocialManagerContext[platformTypes.Length];
            for (int i = 0; i < platformTypes.Length; i++)
            {
                contexts[i] = new SocialManagerContext(platformTypes[i]);
            }

            return contexts;
        }
    }
}
