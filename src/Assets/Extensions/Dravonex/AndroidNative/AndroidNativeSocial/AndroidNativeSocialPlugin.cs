/*
 * Plugs Google Play social features into the framework's social manager. The settings object given
 * to the constructor is kept for the plugin's life. Every provider created through the interface
 * receives that same settings instance, together with the manager passed in.
 */
using Assets.DravonexFramework.Scripts.Core.Plugins;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial
{
    public class AndroidNativeSocialPlugin : ISocialPlugin
    {
        public const string IDENTIFIER = "ANDROID_NATIVE_ARGO_PLUGIN";

        private readonly IGooglePlaySocialSettings socialSettings = null;

        public AndroidNativeSocialPlugin(IGooglePlaySocialSettings socialSettings)
        {
            this.socialSettings = socialSettings;
        }

        public string Identifier
        {
            get
            {
                return IDENTIFIER;
            }
        }

        /// <summary>
        /// As an explicit interface implementation it is reachable only through an ISocialPlugin
        /// reference, and each call builds a new provider.
        /// </summary>
        ISocialPlatformProvider ISocialPlugin.CreateSocialPlatformProvider(ISocialManager manager)
        {
            return new GooglePlaySocialPlatformProvider(manager, socialSettings);
        }

        public IGooglePlaySocialSettings SocialSettings
        {
            get
            {
                return socialSettings;
            }
        }
    }
}
