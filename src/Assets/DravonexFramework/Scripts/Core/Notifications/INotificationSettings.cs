namespace Assets.DravonexFramework.Scripts.Core.Notifications
{
    /// <summary>
    /// Base settings of a notification provider; provider-specific settings extend it.
    /// </summary>
    public interface INotificationSettings
    {
    }
}
