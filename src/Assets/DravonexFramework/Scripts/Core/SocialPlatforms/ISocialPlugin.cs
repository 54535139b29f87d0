/*
 * Plugin that builds a social platform provider from the given social manager.
 */
using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    public interface ISocialPlugin : IPlugin
    {
        ISocialPlatformProvider CreateSocialPlatformProvider(ISocialManager manager);
    }
}
