/*
 * Defines the notification for a driver blocked by real-time protection, built from
 * RTPThreatDetailsV2. A convenience constructor chains to a full constructor that copies values
 * into init-only properties. Unlike the AMSI blocked-threat class, its type is fixed at
 * RtpBlockedDriver and is never derived from the threat name or threat type.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services.Models;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class RtpThreatBlockedDriverNotification : RawNotification
{
    /// <summary>
    /// The type is RtpBlockedDriver even when details is null. In that case the ids are 0, the
    /// strings null and ThreatType kRTPDTT_Malware.
    /// </summary>
    public RtpThreatBlockedDriverNotification(string rootTelemetry, RTPThreatDetailsV2? details) : this(
       NotificationType.RtpBlockedDriver,
       rootTelemetry,
       details?.DetectionId,
       details?.ThreatId ?? 0,
       details?.ThreatName,
       details?.RuleId ?? 0,
       details?.ObjectName,
       details?.ThreatType ?? _RTPDetectedThreatType.kRTPDTT_Malware,
       details?.EventParameters)
    { }

    /// <summary>
    /// Declares a single automation target, set up with notificationType RtpBlockedDriver and
    /// threatType kRTPDTT_BlockedDriver; the remaining parameters take the sample values below.
    /// </summary>
    [AutomationNotificationTarget(
        NotificationAutomationTarget.RtpBlockedDriver)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedDriver, Name = nameof(notificationType), Value = NotificationType.RtpBlockedDriver)]

    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(Name = nameof(threatId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(ruleId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(detectionId), Value = "0")]
    [AutomationNotificationSetupParameter(Name = nameof(objectName), Value = "C:\\test")]
    [AutomationNotificationSetupParameter(Name = nameof(threatName), Value = "test.exe")]
    [AutomationNotificationSetupParameter(Name = nameof(eventParameters), Value = "test")]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpBlockedDriver,
        Name = nameof(threatType), Value = _RTPDetectedThreatType.kRTPDTT_BlockedDriver)]
    public RtpThreatBlockedDriverNotification(NotificationType notificationType,
                                  string rootTelemetry,
                                  string? detectionId,
                                  int threatId,
                                  string? threatName,
                                  int ruleId,
                                  string? objectName,
                                  _RTPDetectedThreatType threatType,
                                  string? eventParameters) : base(notificationType, rootTelemetry)
    {
        // Values are stored as given, with no checks; notificationType has already gone to
        // RawNotification together with rootTelemetry.
        DetectionId = detectionId;
        ThreatId = threatId;
        ThreatName = threatName;
        RuleId = ruleId;
        ObjectName = objectName;
        ThreatType = threatType;
        EventParameters = eventParameters;
    }

    /// <summary>
    /// These are init-only, so an object initializer may still replace them after the constructor
    /// has set them.
    /// </summary>
    public string? ThreatName { get; init; }
    public int RuleId { get; init; }
    public string? ObjectName { get; init; }
    public string? DetectionId { get; init; }
    public int ThreatId { get; init; }
    public _RTPDetectedThreatType ThreatType { get; init; }
    public string? EventParameters { get; init; }
}
