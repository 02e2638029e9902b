/*
 * Describes an item added to quarantine, with the notification type chosen from the threat name.
 * The details-based constructor unpacks a possibly null QuarantineItemAddedDetails into the full
 * constructor. That constructor passes the name through ResolveNotificationType for the base call,
 * then stores the five threat fields.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>Notification object sent for Real Time Protection events</summary>
public class QuarantineItemAddedNotification : RawNotification
{
    /// <summary>
    /// With null details, threatId becomes 0 and the four strings become null, so the type resolves
    /// to RtpBlockedMalware.
    /// </summary>
    public QuarantineItemAddedNotification(
        string rootTelemetry,
        QuarantineItemAddedDetails? details)
        : this(rootTelemetry, details?.ThreatId ?? 0, details?.ThreatName, details?.DetectionResultsID ?? null, details?.QuarantineItemId, details?.ObjectPath)
    {
    }

    /// <summary>
    /// The three automation targets share this constructor and differ only in threatName, whose
    /// prefix selects the malware, PUM or PUP type.
    /// </summary>
    [AutomationNotificationTarget(
        [NotificationAutomationTarget.QuarantineItemAdded, NotificationAutomationTarget.QuarantinePumItemAdded, NotificationAutomationTarget.QuarantinePupItemAdded])]
    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.QuarantineItemAdded, Name = "threatName", Value = "test.exe")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.QuarantinePumItemAdded, Name = "threatName", Value = "PUM_test.exe")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.QuarantinePupItemAdded, Name = "threatName", Value = "PUP_test.exe")]
    [AutomationNotificationSetupParameter(Name = "threatId", Value = 0)]
    [AutomationNotificationSetupParameter(Name = "detectionId", Value = "0")]
    [AutomationNotificationSetupParameter(Name = "quarantineItemId", Value = "C:\\test")]
    [AutomationNotificationSetupParameter(Name = "objectPath", Value = "C:\\test")]
    public QuarantineItemAddedNotification(
        string rootTelemetry,
        int threatId,
        string threatName,
        string? detectionId,
        string? quarantineItemId,
        string? objectPath)
        : base(ResolveNotificationType(threatName), rootTelemetry)
    {
        ThreatId = threatId;
        ThreatName = threatName;
        DetectionId = detectionId;
        QuarantineItemId = quarantineItemId;
        ObjectPath = objectPath;
    }

    public string ThreatName { get; init; }

    public string DetectionId { get; init; }

    public int ThreatId { get; init; }

    public string QuarantineItemId { get; init; }

    public string ObjectPath { get; init; }
    
    /// <summary>Decides which type of notification we should show from the threat name by looking for the PUP and PUM prefixes</summary>
    private static NotificationType ResolveNotificationType(string threatName)
    {
        // A null name skips both prefix checks and falls through to the malware type.
        if (threatName is not null)
        {
            // StartsWith(string) is case-sensitive and uses the current culture, so "PUP_test.exe"
            // gives RtpBlockedPup while "pup_test.exe" does not.
            if (threatName.StartsWith("PUP"))
                return NotificationType.RtpBlockedPup;
            if (threatName.StartsWith("PUM"))
                return NotificationType.RtpBlockedPum;
        }

        // Any name without either prefix, such as "test.exe", ends here.
        return NotificationType.RtpBlockedMalware;
    }
}
