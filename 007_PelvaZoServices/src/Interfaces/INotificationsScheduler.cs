using PelvaZo.Services.Dto.Notifications;
using System;
namespace PelvaZo.Services.Interfaces
{
    /// <summary>
    /// Interface that creates a schedule to show notification
    /// events based on the NotificationsSettings saved on the List
    /// </summary>
    public interface INotificationsScheduler
    {
        void Add(IRawNotification notification);
        /// <summary>
        /// Peek returns the next notification without removing it, and TryRemove and TryReschedule
        /// work by notification id.
        /// </summary>
        IRawNotification Peek();
        void TryRemove(string notificationId);
        void TryReschedule(string notificationId);

        /// <summary>
        /// The event carries two notifications and a string.
        /// </summary>
        event Action<IRawNotification, IRawNotification, string> NotificationAvailable;
    }
}
