/*
 * Carries the outcome of a scan as three flags set once at construction. The attributes map each
 * of five automation targets to a combination of constructor arguments; for example
 * ScanWithPupPumDetectionsAutoClean gets pupOrPumOnly, hasDetections and autoClean all true, while
 * ScanWithoutDetections gets all three false.
 */
using PelvaZo.Core;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class ScanNotification : RawNotification
{
    /// <summary>
    /// Every setup-parameter attribute here names one of the three flag parameters, and each flag
    /// has one true and one false attribute whose target lists together cover all five targets, so
    /// every target resolves to exactly one value per flag.
    /// </summary>
    [AutomationNotificationTarget(
        NotificationAutomationTarget.ScanWithoutDetections,
        NotificationAutomationTarget.ScanWithDetections,
        NotificationAutomationTarget.ScanWithPupPumDetections,
        NotificationAutomationTarget.ScanWithDetectionsAutoClean,
        NotificationAutomationTarget.ScanWithPupPumDetectionsAutoClean
    )]
    [AutomationNotificationSetupTelemetryParameter()]
    [AutomationNotificationSetupParameter("pupOrPumOnly", true, NotificationAutomationTarget.ScanWithPupPumDetections, NotificationAutomationTarget.ScanWithPupPumDetectionsAutoClean)]
    [AutomationNotificationSetupParameter("pupOrPumOnly", false, NotificationAutomationTarget.ScanWithoutDetections, NotificationAutomationTarget.ScanWithDetections, NotificationAutomationTarget.ScanWithDetectionsAutoClean)]
    [AutomationNotificationSetupParameter("hasDetections", false, NotificationAutomationTarget.ScanWithoutDetections)]
    [AutomationNotificationSetupParameter("hasDetections", true, NotificationAutomationTarget.ScanWithDetections, NotificationAutomationTarget.ScanWithPupPumDetections, NotificationAutomationTarget.ScanWithDetectionsAutoClean, NotificationAutomationTarget.ScanWithPupPumDetectionsAutoClean)]
    [AutomationNotificationSetupParameter("autoClean", false, NotificationAutomationTarget.ScanWithoutDetections, NotificationAutomationTarget.ScanWithDetections, NotificationAutomationTarget.ScanWithPupPumDetections)]
    [AutomationNotificationSetupParameter("autoClean", true, NotificationAutomationTarget.ScanWithDetectionsAutoClean, NotificationAutomationTarget.ScanWithPupPumDetectionsAutoClean)]
    public ScanNotification(string rootTelemetry, bool hasDetections = false, bool autoClean = false, bool pupOrPumOnly = false) : base(NotificationType.ScanNotification, rootTelemetry)
    {
        // All three default to false, which matches the setup values given for
        // ScanWithoutDetections.
        HasDetections = hasDetections;
        AutoClean = autoClean;
        PupOrPumOnly = pupOrPumOnly;
    }

    public bool HasDetections { get; init; }
    public bool AutoClean { get; init; }
    public bool PupOrPumOnly { get; init; }
}
