/*
 * Base for every feature provider of a platform: it keeps the platform provider it was built with
 * and derives IsAuthorized from whether that provider has a current user, so features sharing one
 * platform provider agree on authorization.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms
{
    public abstract class SocialFeatureProvider<TPlatformProvider, TSettings> : ISocialFeatureProvider
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        private readonly TPlatformProvider platformProvider;

        protected SocialFeatureProvider(TPlatformProvider platformProvider)
        {
            this.platformProvider = platformProvider;
        }

        public TPlatformProvider PlatformProvider
        {
            get { return platformProvider; }
        }

        public bool IsAuthorized
        {
            get { return PlatformProvider.CurrentUser == null ? false : true; }
        }
    }
}
