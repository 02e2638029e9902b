using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace PelvaZo.Services.Interfaces
{
    /// <summary>
    /// Public API for the notification manager. In charge of reading, updating and deleting a notification from the McNotification_List database table.
    /// </summary>
    public interface INotificationsService
    {
        bool AreNotificationsViewed { get; set; }
        /// <summary>
        /// Returns the affected notification.
        /// </summary>
        IRawNotification MarkAsRead(string id);
        void MarkAllAsRead();
        IRawNotification Remove(string id);
        void RemoveAll();
        public void Add(IRawNotification rawNotification);
        public bool AnyNotificationsToday(NotificationType type);
        /// <summary>
        /// The day-based range compares whole days, while AnyNotificationsInRange compares exact
        /// start and end times.
        /// </summary>
        public bool AnyNotificationsBetweenDays(NotificationType type, DateTime startDay, DateTime endDay);
        public bool AnyNotificationsInRange(NotificationType type, DateTime start, DateTime end);
        /// <summary>
        /// The filter is an expression tree, and leaving it null means no filter is applied.
        /// </summary>
        IEnumerable<IRawNotification> GetRawNotifications(Expression<Func<IRawNotification, bool>> filter = null);
        IRawNotification GetLatestNotification(NotificationType type);
        IRawNotification FindById(string id);
    }
}
