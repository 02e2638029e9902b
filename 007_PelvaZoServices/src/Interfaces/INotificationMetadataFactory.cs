using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
namespace PelvaZo.Services.Interfaces
{
    /// <summary>
    /// Responsible for creating NotificationMetadata from a IRawNotification.
    /// </summary>
    public interface INotificationMetadataFactory
    {
        /// <summary>
        /// Produces metadata from a raw notification.
        /// </summary>
        NotificationMetadata Create(IRawNotification notification);
    }
}
