/*
 * Base settings shared by social platforms, exposing only an application URL string.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    public interface ISocialSettings
    {
        string ApplicationUrl { get; }
    }
}
