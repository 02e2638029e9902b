/*
 * Notification record contract: every field is set once at init, except IsRead, which callers can
 * change later.
 */
namespace PelvaZo.Services.Dto.Notifications;

public interface IRawNotification
{
    string ID { get; init; }
    DateTime TimeStamp { get; init; }
    bool IsRead { get; set; }
    NotificationType NotificationType { get; init; }
    string RootTelemetry { get; init; }
}
