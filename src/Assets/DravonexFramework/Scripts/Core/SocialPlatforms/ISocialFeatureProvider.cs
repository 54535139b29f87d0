namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    /// <summary>
    /// Common base of the users, achievement, leaderboard and post providers of one platform.
    /// </summary>
    public interface ISocialFeatureProvider
    {
    }
}
