/*
 * Defines the notification payloads for real-time protection events: blocked threats, action
 * prompts, their AMSI variants and blocked-driver prompts, each derived from RawNotification with
 * a NotificationType and a root telemetry string. Each class has a convenience constructor that
 * takes a possibly null interop details record, replaces missing numbers with 0 and missing enums
 * with fixed fallbacks, picks the NotificationType, and chains to a full constructor that only
 * copies values into init-only properties. Depending on the class, the NotificationType comes from
 * the threat name prefix plus a quarantine flag, from the prompt options, or is fixed. The full
 * constructors carry automation attributes that list target names and, per target, the setup
 * values for each parameter.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services.Models;
using System.Diagnostics.CodeAnalysis;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Carries a blocked real-time threat read from RTPThreatDetails. Its notification type encodes
/// both the threat family, read from the name prefix, and whether the item was quarantined. The
/// caller passes the quarantine flag; it is not read from the details record.
/// </summary>
public class RtpThreatNotification : RawNotification
{
    /// <summary>
    /// With null details, both ids are 0, the strings are null and the type falls to
    /// RtpBlockedMalware, or to RtpBlockedMalwareNoQuarantine when isQuarantined is false. The type
    /// is resolved inline because a this(...) initializer can only use static members and the
    /// constructor's arguments.
    /// </summary>
    public RtpThreatNotification(string rootTelemetry, RTPThreatDetails? details, bool isQuarantined = true) : this(
       ResolveNotificationType(details?.ThreatName, isQuarantined),
       rootTelemetry,
       details?.DetectionId,
       details?.ThreatId ?? 0,
       details?.ThreatName,
       details?.RuleId ?? 0,
       details?.ObjectName)
    { }

    /// <summary>
    /// Declares six automation targets, one for each family and quarantine pairing. The per-target
    /// setup values below hand notificationType straight to this constructor, which never calls
    /// ResolveNotificationType. So every target can share the threatName test.exe and still get its
    /// own type.
    /// </summary>
    [AutomationNotificationTarget(
        NotificationAutomationTarget.RtpBlockedMalware,
        NotificationAutomationTarget.RtpBlockedMalwareNoQuarantine,
        NotificationAutomationTarget.RtpBlockedPup,
        NotificationAutomationTarget.RtpBlockedPupNoQuarantine,
        NotificationAutomationTarget.RtpBlockedPum,
        NotificationAutomationTarget.RtpBlockedPumNoQuarantine)]

    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedMalware, Name = nameof(notificationType), Value = NotificationType.RtpBlockedMalware)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedMalwareNoQuarantine, Name = nameof(notificationType), Value = NotificationType.RtpBlockedMalwareNoQuarantine)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedPup, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPup)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedPupNoQuarantine, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPupNoQuarantine)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedPum, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPum)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedPumNoQuarantine, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPumNoQuarantine)]

    [AutomationNotificationSetupParameter(Name = nameof(threatId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(ruleId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(detectionId), Value = "0")]
    [AutomationNotificationSetupParameter(Name = nameof(objectName), Value = "C:\\test")]
    [AutomationNotificationSetupParameter(Name = nameof(threatName), Value = "test.exe")]
    public RtpThreatNotification(NotificationType notificationType,
                                  string rootTelemetry,
                                  string? detectionId,
                                  int threatId,
                                  string? threatName,
                                  int ruleId,
                                  string? objectName) : base(notificationType, rootTelemetry)
    {
        // Values are stored as given, with no checks: null strings and zero ids pass through
        // unchanged, and notificationType and rootTelemetry have already gone to the base
        // constructor.
        DetectionId = detectionId;
        ThreatId = threatId;
        ThreatName = threatName;
        RuleId = ruleId;
        ObjectName = objectName;
    }

    /// <summary>
    /// These are init-only: the constructor sets them, and an object initializer on the same new
    /// expression may still overwrite them afterwards.
    /// </summary>
    public string? ThreatName { get; init; }
    public int RuleId { get; init; }
    public string? ObjectName { get; init; }
    public string? DetectionId { get; init; }
    public int ThreatId { get; init; }

    /// <summary>
    /// StartsWith(string) without a comparison argument is case-sensitive, so "pup.x" falls through
    /// to malware. Null never matches a string v pattern and takes the default arm. For example,
    /// "PUP.Optional.Foo" with isQuarantined false gives RtpBlockedPupNoQuarantine, "PUM.Hijack"
    /// with true gives RtpBlockedPum, and "Trojan.Agent" with true gives RtpBlockedMalware.
    /// </summary>
    private static NotificationType ResolveNotificationType(string? threatName, bool isQuarantined = true)
        => threatName switch
        {
            string v when v.StartsWith("PUP") => isQuarantined ? NotificationType.RtpBlockedPup : NotificationType.RtpBlockedPupNoQuarantine,
            string v when v.StartsWith("PUM") => isQuarantined ? NotificationType.RtpBlockedPum : NotificationType.RtpBlockedPumNoQuarantine,
            _ => isQuarantined ? NotificationType.RtpBlockedMalware : NotificationType.RtpBlockedMalwareNoQuarantine
        };
}

/// <summary>
/// Carries an action prompt for a real-time threat. Unlike the blocked-threat classes, its type is
/// always RtpActionPrompted, whatever the threat name or family.
/// </summary>
public class RtpActionPromptedNotification : RawNotification
{
    /// <summary>
    /// Null details yields messageId, threatId and ruleId of 0 and null threat and object names; no
    /// type resolution happens here.
    /// </summary>
    public RtpActionPromptedNotification(string rootTelemetry, RTPActionPromptedDetails? details) : this(
        rootTelemetry,
        details?.MessageId ?? 0,
        details?.ThreatId ?? 0,
        details?.ThreatName,
        details?.RuleId ?? 0,
        details?.ObjectName)
    { }

    /// <summary>
    /// The three targets all produce the same RtpActionPrompted type and differ only in the
    /// threatName setup value: test.exe, PUM.test.exe or PUP.test.exe. messageId is given as 0u so
    /// that it matches the uint parameter.
    /// </summary>
    [AutomationNotificationTarget(
    NotificationAutomationTarget.RtpActionPrompted,
    NotificationAutomationTarget.RtpPumActionPrompted,
    NotificationAutomationTarget.RtpPupActionPrompted)]

    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(Name = nameof(threatId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(ruleId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(messageId), Value = 0u)]
    [AutomationNotificationSetupParameter(Name = nameof(objectName), Value = "C:\\test")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpActionPrompted, Name = nameof(threatName), Value = "test.exe")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpPumActionPrompted, Name = nameof(threatName), Value = "PUM.test.exe")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpPupActionPrompted, Name = nameof(threatName), Value = "PUP.test.exe")]
    public RtpActionPromptedNotification(string rootTelemetry,
                                         uint messageId,
                                         int threatId,
                                         string? threatName,
                                         int ruleId,
                                         string? objectName) : base(NotificationType.RtpActionPrompted, rootTelemetry)
    {
        MessageId = messageId;
        ThreatId = threatId;
        ThreatName = threatName;
        RuleId = ruleId;
        ObjectName = objectName;
    }

    /// <summary>
    /// This is uint here, while both AMSI-era prompt classes below hold a ulong message id.
    /// </summary>
    public uint MessageId { get; init; }
    public int ThreatId { get; init; }
    public string? ThreatName { get; init; }
    public int RuleId { get; init; }
    public string? ObjectName { get; init; }
}

/// <summary>
/// AMSI form of the blocked-threat notification, built from RTPThreatDetailsV2. It adds the
/// detected threat type and event parameters. Instead of taking the quarantine flag from the
/// caller, it derives it from the threat type.
/// </summary>
public class RtpThreatAmsiNotification : RawNotification
{
    /// <summary>
    /// The quarantine flag is true only when ThreatType is exactly kRTPDTT_Malware.
    /// kRTPDTT_MalwareCandidate or any other value picks a NoQuarantine type. With null details,
    /// the lifted == comparison yields false. For example, the name "PUM.X" with
    /// kRTPDTT_MalwareCandidate resolves to RtpBlockedPumNoQuarantine.
    /// </summary>
    public RtpThreatAmsiNotification(string rootTelemetry, RTPThreatDetailsV2? details) : this(
       ResolveNotificationType(details?.ThreatName, details?.ThreatType == _RTPDetectedThreatType.kRTPDTT_Malware),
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
    /// The six Amsi targets map onto the same NotificationType values that the non-AMSI class uses.
    /// Quarantined targets get threatType kRTPDTT_Malware and NoQuarantine targets get
    /// kRTPDTT_MalwareCandidate, matching the rule the convenience constructor applies.
    /// </summary>
    [AutomationNotificationTarget(
        NotificationAutomationTarget.RtpBlockedMalwareAmsi,
        NotificationAutomationTarget.RtpBlockedMalwareNoQuarantineAmsi,
        NotificationAutomationTarget.RtpBlockedPupAmsi,
        NotificationAutomationTarget.RtpBlockedPupNoQuarantineAmsi,
        NotificationAutomationTarget.RtpBlockedPumAmsi,
        NotificationAutomationTarget.RtpBlockedPumNoQuarantineAmsi)]

    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedMalwareAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedMalware)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedMalwareNoQuarantineAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedMalwareNoQuarantine)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedPupAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPup)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedPupNoQuarantineAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPupNoQuarantine)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedPumAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPum)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpBlockedPumNoQuarantineAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPumNoQuarantine)]

    [AutomationNotificationSetupParameter(Name = nameof(threatId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(ruleId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(detectionId), Value = "0")]
    [AutomationNotificationSetupParameter(Name = nameof(objectName), Value = "C:\\test")]
    [AutomationNotificationSetupParameter(Name = nameof(threatName), Value = "test.exe")]
    [AutomationNotificationSetupParameter(Name = nameof(eventParameters), Value = "test")]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpBlockedMalwareAmsi,
        NotificationAutomationTarget.RtpBlockedPupAmsi,
        NotificationAutomationTarget.RtpBlockedPumAmsi,
        Name = nameof(threatType), Value = _RTPDetectedThreatType.kRTPDTT_Malware)]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpBlockedMalwareNoQuarantineAmsi,
        NotificationAutomationTarget.RtpBlockedPupNoQuarantineAmsi,
        NotificationAutomationTarget.RtpBlockedPumNoQuarantineAmsi,
        Name = nameof(threatType), Value = _RTPDetectedThreatType.kRTPDTT_MalwareCandidate)]
    public RtpThreatAmsiNotification(NotificationType notificationType,
                                  string rootTelemetry,
                                  string? detectionId,
                                  int threatId,
                                  string? threatName,
                                  int ruleId,
                                  string? objectName,
                                  _RTPDetectedThreatType threatType,
                                  string? eventParameters) : base(notificationType, rootTelemetry)
    {
        // This is a plain copy like the non-AMSI class, plus ThreatType and EventParameters;
        // nothing is re-derived from threatType here.
        DetectionId = detectionId;
        ThreatId = threatId;
        ThreatName = threatName;
        RuleId = ruleId;
        ObjectName = objectName;
        ThreatType = threatType;
        EventParameters = eventParameters;
    }

    public string? ThreatName { get; init; }
    public int RuleId { get; init; }
    public string? ObjectName { get; init; }
    public string? DetectionId { get; init; }
    public int ThreatId { get; init; }
    public _RTPDetectedThreatType ThreatType { get; init; }
    public string? EventParameters { get; init; }

    /// <summary>
    /// Uses the same prefix rules as RtpThreatNotification's resolver, but isQuarantined has no
    /// default here and must always be supplied.
    /// </summary>
    private static NotificationType ResolveNotificationType(string? threatName, bool isQuarantined)
        => threatName switch
        {
            string v when v.StartsWith("PUP") => isQuarantined ? NotificationType.RtpBlockedPup : NotificationType.RtpBlockedPupNoQuarantine,
            string v when v.StartsWith("PUM") => isQuarantined ? NotificationType.RtpBlockedPum : NotificationType.RtpBlockedPumNoQuarantine,
            _ => isQuarantined ? NotificationType.RtpBlockedMalware : NotificationType.RtpBlockedMalwareNoQuarantine
        };
}

/// <summary>
/// AMSI action prompt built from RTPActionPromptedDetailsV2. Unlike RtpActionPromptedNotification,
/// it resolves to the RtpBlocked* types by name prefix and threat type. It also carries prompt
/// options, event parameters and a 64-bit message id.
/// </summary>
public class RtpActionPromptedAmsiNotification : RawNotification
{
    /// <summary>
    /// The flag follows the same rule as the AMSI blocked-threat class: only kRTPDTT_Malware counts
    /// as quarantined. With null details, PromptOptions falls back to kRTPPO_Remediate and the
    /// numeric fields to 0.
    /// </summary>
    public RtpActionPromptedAmsiNotification(string rootTelemetry, RTPActionPromptedDetailsV2? details) : this(
        ResolveNotificationType(details?.ThreatName, details?.ThreatType == _RTPDetectedThreatType.kRTPDTT_Malware),
        rootTelemetry,
        details?.MessageId ?? 0,
        details?.ThreatId ?? 0,
        details?.ThreatName,
        details?.RuleId ?? 0,
        details?.ObjectName,
        details?.ThreatType ?? _RTPDetectedThreatType.kRTPDTT_Malware,
        details?.PromptOptions ?? _RTPPromptOptions.kRTPPO_Remediate,
        details?.EventParameters)
    { }

    /// <summary>
    /// Nine targets form three groups for each family. The plain group uses kRTPDTT_Malware,
    /// kRTPPO_Remediate and a quarantined type. NoQuarantine uses kRTPDTT_MalwareCandidate and
    /// kRTPPO_RemediateOrBlock. NoQuarantineAlwaysIgnore uses kRTPDTT_MalwareCandidate and
    /// kRTPPO_Remediate. The last two groups share the NoQuarantine notification types and differ
    /// only in promptOptions. messageId is long.MaxValue - 1 as a ulong, beyond the uint range of
    /// the older prompt.
    /// </summary>
    [AutomationNotificationTarget(
    NotificationAutomationTarget.RtpActionPromptedAmsi,
    NotificationAutomationTarget.RtpPupActionPromptedAmsi,
    NotificationAutomationTarget.RtpPumActionPromptedAmsi,
    NotificationAutomationTarget.RtpActionPromptedNoQuarantineAmsi,
    NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAmsi,
    NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAmsi,
    NotificationAutomationTarget.RtpActionPromptedNoQuarantineAlwaysIgnoreAmsi,
    NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAlwaysIgnoreAmsi,
    NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAlwaysIgnoreAmsi)]

    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(Name = nameof(threatId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(ruleId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(messageId), Value = (ulong)long.MaxValue - 1)]
    [AutomationNotificationSetupParameter(Name = nameof(objectName), Value = "C:\\test")]
    [AutomationNotificationSetupParameter(Name = nameof(eventParameters), Value = "test")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpActionPromptedAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedMalware)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpActionPromptedNoQuarantineAmsi, NotificationAutomationTarget.RtpActionPromptedNoQuarantineAlwaysIgnoreAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedMalwareNoQuarantine)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpPupActionPromptedAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPup)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAmsi, NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAlwaysIgnoreAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPupNoQuarantine)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpPumActionPromptedAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPum)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAmsi, NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAlwaysIgnoreAmsi, Name = nameof(notificationType), Value = NotificationType.RtpBlockedPumNoQuarantine)]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpActionPromptedAmsi,
        NotificationAutomationTarget.RtpActionPromptedNoQuarantineAmsi,
        NotificationAutomationTarget.RtpActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        Name = nameof(threatName), Value = "test.exe")]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpPumActionPromptedAmsi,
        NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAmsi,
        NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        Name = nameof(threatName), Value = "PUM.test.exe")]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpPupActionPromptedAmsi,
        NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAmsi,
        NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        Name = nameof(threatName), Value = "PUP.test.exe")]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpActionPromptedAmsi,
        NotificationAutomationTarget.RtpPupActionPromptedAmsi,
        NotificationAutomationTarget.RtpPumActionPromptedAmsi,
        NotificationAutomationTarget.RtpActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        Name = nameof(promptOptions), Value = _RTPPromptOptions.kRTPPO_Remediate)]
    [AutomationNotificationSetupParameter(
       NotificationAutomationTarget.RtpActionPromptedNoQuarantineAmsi,
       NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAmsi,
       NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAmsi,
       Name = nameof(promptOptions), Value = _RTPPromptOptions.kRTPPO_RemediateOrBlock)]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpActionPromptedAmsi,
        NotificationAutomationTarget.RtpPupActionPromptedAmsi,
        NotificationAutomationTarget.RtpPumActionPromptedAmsi,
        Name = nameof(threatType), Value = _RTPDetectedThreatType.kRTPDTT_Malware)]
    [AutomationNotificationSetupParameter(
       NotificationAutomationTarget.RtpActionPromptedNoQuarantineAmsi,
       NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAmsi,
       NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAmsi,
       NotificationAutomationTarget.RtpActionPromptedNoQuarantineAlwaysIgnoreAmsi,
       NotificationAutomationTarget.RtpPupActionPromptedNoQuarantineAlwaysIgnoreAmsi,
       NotificationAutomationTarget.RtpPumActionPromptedNoQuarantineAlwaysIgnoreAmsi,
       Name = nameof(threatType), Value = _RTPDetectedThreatType.kRTPDTT_MalwareCandidate)]
    public RtpActionPromptedAmsiNotification(NotificationType notificationType,
                                  string rootTelemetry,
                                  ulong messageId,
                                  int threatId,
                                  string? threatName,
                                  int ruleId,
                                  string? objectName,
                                  _RTPDetectedThreatType threatType,
                                  _RTPPromptOptions promptOptions,
                                  string? eventParameters) : base(notificationType, rootTelemetry)
    {
        // Every value is copied as given, so PromptOptions and ThreatType here need not agree with
        // the notificationType chosen by the caller.
        MessageId = messageId;
        ThreatId = threatId;
        ThreatName = threatName;
        RuleId = ruleId;
        ObjectName = objectName;
        ThreatType = threatType;
        PromptOptions = promptOptions;
        EventParameters = eventParameters;
    }

    /// <summary>
    /// This is a ulong, unlike the uint MessageId of RtpActionPromptedNotification.
    /// </summary>
    public ulong MessageId { get; init; }
    public int ThreatId { get; init; }
    public string? ThreatName { get; init; }
    public int RuleId { get; init; }
    public string? ObjectName { get; init; }
    public _RTPDetectedThreatType ThreatType { get; init; }
    public _RTPPromptOptions PromptOptions { get; init; }
    public string? EventParameters { get; init; }

    /// <summary>
    /// Uses the same mapping as the other resolvers. PUP is tested before PUM, but no name can
    /// start with both, so the order does not change any result.
    /// </summary>
    private static NotificationType ResolveNotificationType(string? threatName, bool isQuarantined)
      => threatName switch
      {
          string v when v.StartsWith("PUP") => isQuarantined ? NotificationType.RtpBlockedPup : NotificationType.RtpBlockedPupNoQuarantine,
          string v when v.StartsWith("PUM") => isQuarantined ? NotificationType.RtpBlockedPum : NotificationType.RtpBlockedPumNoQuarantine,
          _ => isQuarantined ? NotificationType.RtpBlockedMalware : NotificationType.RtpBlockedMalwareNoQuarantine
      };
}

/// <summary>
/// Action prompt for a blocked driver. Its notification type comes from the prompt options rather
/// than from the threat name or threat type.
/// </summary>
public class RtpActionPromptedBlockedDriverNotification : RawNotification
{
    /// <summary>
    /// When details is null, or its options are anything other than kRTPPO_Remediate, the type
    /// resolves to RtpActionPromptedBlockedDriver. The stored fields use the same fallbacks as the
    /// AMSI prompt.
    /// </summary>
    public RtpActionPromptedBlockedDriverNotification(string rootTelemetry, RTPActionPromptedDetailsV2? details) : this(
        ResolveNotificationType(details?.PromptOptions),
        rootTelemetry,
        details?.MessageId ?? 0,
        details?.ThreatId ?? 0,
        details?.ThreatName,
        details?.RuleId ?? 0,
        details?.ObjectName,
        details?.ThreatType ?? _RTPDetectedThreatType.kRTPDTT_Malware,
        details?.PromptOptions ?? _RTPPromptOptions.kRTPPO_Remediate,
        details?.EventParameters)
    { }

    /// <summary>
    /// Both targets use threatType kRTPDTT_BlockedDriver. The AlwaysIgnore target pairs
    /// kRTPPO_Remediate with its type, and the other pairs kRTPPO_RemediateOrBlock with
    /// RtpActionPromptedBlockedDriver, matching the resolver below.
    /// </summary>
    [AutomationNotificationTarget(
    NotificationAutomationTarget.RtpActionPromptedBlockedDriver,
    NotificationAutomationTarget.RtpActionPromptedBlockedDriverAlwaysIgnore)]

    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(Name = nameof(threatId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(ruleId), Value = 0)]
    [AutomationNotificationSetupParameter(Name = nameof(messageId), Value = (ulong)long.MaxValue - 1)]
    [AutomationNotificationSetupParameter(Name = nameof(objectName), Value = "C:\\test")]
    [AutomationNotificationSetupParameter(Name = nameof(eventParameters), Value = "test")]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpActionPromptedBlockedDriver, Name = nameof(notificationType), Value = NotificationType.RtpActionPromptedBlockedDriver)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RtpActionPromptedBlockedDriverAlwaysIgnore, Name = nameof(notificationType), Value = NotificationType.RtpActionPromptedBlockedDriverAlwaysIgnore)]
    [AutomationNotificationSetupParameter(Name = nameof(threatName), Value = "test.exe")]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpActionPromptedBlockedDriverAlwaysIgnore,
        Name = nameof(promptOptions), Value = _RTPPromptOptions.kRTPPO_Remediate)]
    [AutomationNotificationSetupParameter(
        NotificationAutomationTarget.RtpActionPromptedBlockedDriver,
        Name = nameof(promptOptions), Value = _RTPPromptOptions.kRTPPO_RemediateOrBlock)]
    [AutomationNotificationSetupParameter(
        Name = nameof(threatType), Value = _RTPDetectedThreatType.kRTPDTT_BlockedDriver)]
    public RtpActionPromptedBlockedDriverNotification(NotificationType notificationType,
                                  string rootTelemetry,
                                  ulong messageId,
                                  int threatId,
                                  string? threatName,
                                  int ruleId,
                                  string? objectName,
                                  _RTPDetectedThreatType threatType,
                                  _RTPPromptOptions promptOptions,
                                  string? eventParameters) : base(notificationType, rootTelemetry)

    {
        // Copies the values unchanged; the type was fixed earlier, either by the resolver or by
        // the automation setup value.
        MessageId = messageId;
        ThreatId = threatId;
        ThreatName = threatName;
        RuleId = ruleId;
        ObjectName = objectName;
        ThreatType = threatType;
        PromptOptions = promptOptions;
        EventParameters = eventParameters;
    }

    public ulong MessageId { get; init; }
    public int ThreatId { get; init; }
    public string? ThreatName { get; init; }
    public int RuleId { get; init; }
    public string? ObjectName { get; init; }
    public _RTPDetectedThreatType ThreatType { get; init; }
    public _RTPPromptOptions PromptOptions { get; init; }
    public string? EventParameters { get; init; }

    /// <summary>
    /// kRTPPO_Remediate gives RtpActionPromptedBlockedDriverAlwaysIgnore. kRTPPO_RemediateOrBlock,
    /// null and any unlisted option give RtpActionPromptedBlockedDriver. The explicit
    /// RemediateOrBlock arm returns the same value as the default arm.
    /// </summary>
    private static NotificationType ResolveNotificationType(_RTPPromptOptions? promptOptions)
        => promptOptions switch
        {
            _RTPPromptOptions.kRTPPO_Remediate => NotificationType.RtpActionPromptedBlockedDriverAlwaysIgnore,
            _RTPPromptOptions.kRTPPO_RemediateOrBlock => NotificationType.RtpActionPromptedBlockedDriver,
            _ => NotificationType.RtpActionPromptedBlockedDriver
        };
}
