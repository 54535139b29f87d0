/*
 * Notification service that reads and adds permissions, creates a notification from a title, text
 * and time, and removes one by string id. Each call returns a request object. It also exposes its
 * settings and platform type.
 */
using Assets.DravonexFramework.Scripts.Core.Notifications.Requests;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using System;

namespace Assets.DravonexFramework.Scripts.Core.Notifications
{
    public interface INotificationProvider : IRequestProvider
    {
        INotificationSettings Settings { get; }
        NotificationPlatformType NotificationType { get; }

        IGetPermissionsRequest GetPermissions();
        IAddPermissionsRequest AddPermissions(NotificationPermissions permissions);
        ICreateNotificationRequest CreateNotification(string title, string text, DateTime time);
        IRemoveNotificationRequest RemoveNotification(string id);
    }
}
