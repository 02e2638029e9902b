/*
 * Record pairing an application name and location with a notification type under an integer id,
 * compared by value.
 */
using PelvaZo.Services.Dto.Notifications;

namespace PelvaZo.Services.Dto
{
    public record NotificationSuppressionApp
    {
        public int Id { get; set; }

        public string Application { get; set; }

        public string Location { get; set; }

        public NotificationType NotificationType { get; set; }
    }
}
