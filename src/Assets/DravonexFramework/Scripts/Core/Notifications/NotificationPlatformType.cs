/*
 * Platform flags: IOS is 1 and Android is 1 << 1 = 2, so both together give 3.
 */
using System;

namespace Assets.DravonexFramework.Scripts.Core.Notifications
{
    [Flags]
    public enum NotificationPlatformType
    {
        Undefined = 0, IOS = 1, Android = 1 << 1
    }
}
