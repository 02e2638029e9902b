/*
 * Builds the alert for a ransomware block, either from a details object or directly from its three
 * text fields. The short constructor maps stoppedOnly to the RansomwareBlocked or
 * RansomwareBlockedAndQuarantined type and forwards to the full constructor. The full constructor
 * passes the type and telemetry to the base class and stores the ID and names.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert for a threat that ransomware protection blocked; the notification type records whether
/// the item was also quarantined.
/// </summary>
public class ArwThreatNotification : RawNotification
{
    /// <summary>
    /// stoppedOnly is true when the threat was stopped but not quarantined.
    /// </summary>
    public ArwThreatNotification(string rootTelemetry, ARWThreatDetails details, bool stoppedOnly) : this(
        stoppedOnly ? NotificationType.RansomwareBlocked : NotificationType.RansomwareBlockedAndQuarantined,
        rootTelemetry,
        details?.DetectionId,
        details?.ThreatName,
        details?.ObjectName)
    { }

    /// <summary>
    /// Each automation target fixes the notificationType it passes. Both targets share detectionId
    /// "0", threatName "test.exe" and objectName "C:\test".
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.RansomwareBlocked, NotificationAutomationTarget.RansomwareBlockedAndQuarantined)]
    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RansomwareBlocked, Name = nameof(notificationType), Value = NotificationType.RansomwareBlocked)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RansomwareBlockedAndQuarantined, Name = nameof(notificationType), Value = NotificationType.RansomwareBlockedAndQuarantined)]
    [AutomationNotificationSetupParameter(Name = nameof(detectionId), Value = "0")]
    [AutomationNotificationSetupParameter(Name = nameof(threatName), Value = "test.exe")]
    [AutomationNotificationSetupParameter(Name = nameof(objectName), Value = "C:\\test")]
    public ArwThreatNotification(NotificationType notificationType,
                                 string rootTelemetry,
                                 string detectionId,
                                 string threatName,
                                 string objectName) : base(notificationType, rootTelemetry)
    {
        // When the short constructor received null details, all three values arrive here as null
        // through ?., while the type still follows stoppedOnly.
        DetectionId = detectionId;
        ThreatName = threatName;
        ObjectName = objectName;
    }

    public string DetectionId { get; init; }
    public string ThreatName { get; init; }
    public string ObjectName { get; init; }
}
