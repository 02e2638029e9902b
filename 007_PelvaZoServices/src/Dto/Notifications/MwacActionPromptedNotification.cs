/*
 * Carries the details of a web protection action prompt as a raw notification of the
 * MwacActionPromptedDetails type. The details-object constructor flattens its fields into the
 * value constructor, and the automation attributes drive that same value constructor with fixed
 * test values.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert asking the user what to do about an object that web protection is about to block.
/// </summary>
public class MwacActionPromptedNotification : RawNotification
{
    /// <summary>
    /// Null details give a message id and rule id of zero and null names.
    /// </summary>
    public MwacActionPromptedNotification(string rootTelemetry, MwacActionPromptedDetails details) : this(
        rootTelemetry,
        details?.MessageId ?? 0,
        details?.ThreatName,
        details?.RuleId ?? 0,
        details?.ObjectName)
    { }

    /// <summary>
    /// Automation builds the notification through this constructor for both targets. Message id,
    /// rule id and object path are the same for each; only the threat name differs, with the PUP
    /// target's name carrying a PUP. prefix.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.MwacActionPrompted, NotificationAutomationTarget.MwacPupActionPrompted)]
    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(Name = nameof(messageId), Value = 0u)]
    [AutomationNotificationSetupParameter(Name = nameof(ruleId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(objectName), Value = "C:\\test")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.MwacActionPrompted, Name = nameof(threatName), Value = "test.exe")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.MwacPupActionPrompted, Name = nameof(threatName), Value = "PUP.test.exe")]
    public MwacActionPromptedNotification(string rootTelemetry,
                                          uint messageId,
                                          string threatName,
                                          int ruleId,
                                          string objectName) : base(NotificationType.MwacActionPromptedDetails, rootTelemetry)
    {
        // Every value is stored exactly as passed, so zero ids and null names from the other
        // constructor pass through unchanged.
        MessageId = messageId;
        ThreatName = threatName;
        RuleId = ruleId;
        ObjectName = objectName;
    }

    /// <summary>
    /// These are init-only, so they can be set here or in an object initializer and are fixed after
    /// that.
    /// </summary>
    public uint MessageId { get; init; }
    public string ThreatName { get; init; }
    public int RuleId { get; init; }
    public string ObjectName { get; init; }
}
