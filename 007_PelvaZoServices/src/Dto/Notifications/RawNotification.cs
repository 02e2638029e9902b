/*
 * Base notification holding the type, the telemetry string, a new GUID id, the UTC creation time
 * and a read flag. Subclasses pass the type and telemetry through the constructor.
 */
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Dto.Notifications;

public class RawNotification : IRawNotification
{
    public RawNotification(NotificationType notificationType, string rootTelemetry)
    {
        NotificationType = notificationType;
        RootTelemetry = rootTelemetry;
    }

    public string ID { get; init; } = Guid.NewGuid().ToString();

    public DateTime TimeStamp { get; init; } = DateTime.UtcNow;

    public bool IsRead { get; set; }

    public NotificationType NotificationType { get; init; }
    public string RootTelemetry { get; init; }

    public override string ToString()
    {
        // TimeStamp is shown both as stored in UTC and converted to local time.
        return $"Type:[{NotificationType}] Id:[{ID}] Timestamp:[UTC: {TimeStamp} / Local: {TimeStamp.ToLocalTime()}]";
    }
}
