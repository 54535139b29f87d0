/*
 * Identifies a social platform; Undefined is 0, the value an unset field holds.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    public enum SocialPlatformType
    {
        Undefined = 0,
        GameCenter = 1,
        GooglePlay = 2,
        Facebook = 3,
        GameCircle = 4
    }
}
