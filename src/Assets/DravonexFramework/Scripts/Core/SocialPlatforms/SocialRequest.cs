using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using Assets.PriteLor.Scripts.Core.SocialPlatforms;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    /// <summary>
    /// Gives each request typed access to the feature provider that created it, and through it to
    /// the platform provider and its settings.
    /// </summary>
    public abstract class SocialRequest<TProvider, TPlatformProvider, TSettings> : Request
        where TProvider : SocialFeatureProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialRequest(TProvider provider)
        {
            Provider = provider;
        }

        protected TProvider Provider { get; private set; }

        /// <summary>
        /// Whether the platform has a signed-in user when asked.
        /// </summary>
        protected bool IsAuthorized
        {
            get { return Provider.IsAuthorized; }
        }
    }
}
