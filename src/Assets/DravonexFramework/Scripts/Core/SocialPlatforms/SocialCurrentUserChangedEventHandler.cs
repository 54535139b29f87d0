/*
 * Signals a current-user change and names only the platform it happened on.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    public delegate void SocialCurrentUserChangedEventHandler(SocialPlatformType platformType);
}
