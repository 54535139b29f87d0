/*
 * Notification-creation request that also exposes a string ID.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using System;

namespace Assets.DravonexFramework.Scripts.Core.Notifications.Requests
{
    public interface ICreateNotificationRequest: IRequest
    {
        String ID { get; }
    }
}
