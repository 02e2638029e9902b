using PelvaZo.Services.Dto;
using System;
namespace PelvaZo.Services.Interfaces
{
    /// <summary>
    /// Notifications Settings API handler. Database specific implementation for reading and updating list.
    /// </summary>
    public interface INotificationsSettingsService
    {
        NotificationSettings GetSettings(NotificationType notificationType);
        /// <summary>
        /// The update function receives the current settings and returns the replacement, so
        /// implementations store its result.
        /// </summary>
        void AddOrUpdate(NotificationType notificationType, Func<NotificationSettings, NotificationSettings> update);
        void Configure();
    }
}
