namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert for a threat that ransomware protection blocked; the notification type records whether
/// the item was also quarantined.
/// </summary>
public class ArwThreatNotification : RawNotification
{
    public ArwThreatNotification(NotificationType notificationType,
                                 string rootTelemetry,
                                 string detectionId,
                                 string threatName,
                                 string objectName) : base(notificationType, rootTelemetry)
    {
        DetectionId = detectionId;
        ThreatName = threatName;
        ObjectName = objectName;
    }

    public string DetectionId { get; init; }
    public string ThreatName { get; init; }
    public string ObjectName { get; init; }
}
