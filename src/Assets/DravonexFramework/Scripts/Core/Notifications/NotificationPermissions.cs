using System;

namespace Assets.DravonexFramework.Scripts.Core.Notifications
{
    /// <summary>
    /// Flags, so a value can hold several permissions; Undefined means none.
    /// </summary>
    [Flags]
    public enum NotificationPermissions
    {
        Undefined = 0
    }
}
