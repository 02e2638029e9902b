/*
 * Describes a blocked network connection, either a website block or an RDP block, with the
 * notification type chosen from the threat category at construction. A convenience constructor
 * unpacks a WebsiteBlockedNotificationDetails into the full constructor, which copies every
 * argument into an init-only property and passes ResolveNotificationType's result to the base
 * class. NotificationLevel, ExperimentId and Variant are set by neither constructor and stay at
 * their defaults unless an object initializer assigns them.
 */
using PelvaZo.Services.DiRegistration;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Dto.Notifications;

public class WebsiteBlockedNotification : RawNotification, IRawExperimentalNotification
{
    /// <summary>
    /// Tolerates a null details: each member is read through ?., so strings become null,
    /// ReportOnly, Direction and Disposition become false, and Port and ThreatCategory become 0,
    /// which means a null details resolves to NotificationType.WebsiteBlocked.
    /// </summary>
    public WebsiteBlockedNotification(string rootTelemetry, WebsiteBlockedNotificationDetails details) : this(
        rootTelemetry,
        details?.DetectionId,
        details?.ReportOnly ?? false,
        details?.BlockListName,
        details?.Domain,
        details?.IpAddress,
        details?.Port ?? 0,
        details?.ProcessPath,
        details?.Direction ?? false,
        details?.Disposition ?? false,
        details?.ThreatCategory ?? 0
    )
    { }

    /// <summary>
    /// Nine automation targets share this constructor. RdpBlocked is set up with threatCategory BFP
    /// and every other target with Adware; the three NoDomain targets get a null domain and the
    /// rest a fixed domain string; direction is true for the four outbound targets and false for
    /// RdpBlocked and the inbound ones. Attributes that list no target, such as port, reportOnly
    /// and blockListName, give one value without naming any target, while the processPath
    /// attributes assign a different executable path by target.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.RdpBlocked, NotificationAutomationTarget.WebsiteBlockedOutboundNoDomain, NotificationAutomationTarget.WebsiteBlockedOutboundEdge, NotificationAutomationTarget.WebsiteBlockedOutboundChrome, NotificationAutomationTarget.WebsiteBlockedOutboundFirefox, NotificationAutomationTarget.WebsiteBlockedInbound, NotificationAutomationTarget.WebsiteBlockedInboundNoDomain, NotificationAutomationTarget.WebsiteBlockedInboundFriendlyName, NotificationAutomationTarget.WebsiteBlockedInboundNoDomainFriendlyName)]
    [AutomationNotificationSetupTelemetryParameter()]
    [AutomationNotificationSetupParameter("threatCategory", MWACThreatCategory.BFP, NotificationAutomationTarget.RdpBlocked)]
    [AutomationNotificationSetupParameter("threatCategory", MWACThreatCategory.Adware, NotificationAutomationTarget.WebsiteBlockedOutboundEdge, NotificationAutomationTarget.WebsiteBlockedOutboundChrome, NotificationAutomationTarget.WebsiteBlockedOutboundFirefox, NotificationAutomationTarget.WebsiteBlockedInbound, NotificationAutomationTarget.WebsiteBlockedOutboundNoDomain, NotificationAutomationTarget.WebsiteBlockedInboundNoDomain, NotificationAutomationTarget.WebsiteBlockedInboundFriendlyName, NotificationAutomationTarget.WebsiteBlockedInboundNoDomainFriendlyName)]
    [AutomationNotificationSetupParameter("domain", "adwaretest.example/", NotificationAutomationTarget.RdpBlocked, NotificationAutomationTarget.WebsiteBlockedOutboundEdge, NotificationAutomationTarget.WebsiteBlockedOutboundChrome, NotificationAutomationTarget.WebsiteBlockedOutboundFirefox, NotificationAutomationTarget.WebsiteBlockedInbound, NotificationAutomationTarget.WebsiteBlockedInboundFriendlyName)]
    [AutomationNotificationSetupParameter("domain", null, NotificationAutomationTarget.WebsiteBlockedOutboundNoDomain, NotificationAutomationTarget.WebsiteBlockedInboundNoDomain, NotificationAutomationTarget.WebsiteBlockedInboundNoDomainFriendlyName)]
    [AutomationNotificationSetupParameter("ipAddress", "203.0.113.96")]
    [AutomationNotificationSetupParameter("port", 4096)]
    [AutomationNotificationSetupParameter("detectionId", "0")]
    [AutomationNotificationSetupParameter("processPath", "C:\\test\\test\\test\\test\\test\\test.exe", NotificationAutomationTarget.RdpBlocked, NotificationAutomationTarget.WebsiteBlockedInbound, NotificationAutomationTarget.WebsiteBlockedInboundNoDomain)]
    [AutomationNotificationSetupParameter("processPath", "C:\\Program Files (x86)\\Microsoft\\Edge\\Application\\msedge.exe", NotificationAutomationTarget.WebsiteBlockedInboundFriendlyName, NotificationAutomationTarget.WebsiteBlockedInboundNoDomainFriendlyName)]
    [AutomationNotificationSetupParameter("processPath", "C:\\Program Files (x86)\\Microsoft\\Edge\\Application\\msedge.exe", NotificationAutomationTarget.WebsiteBlockedOutboundEdge, NotificationAutomationTarget.WebsiteBlockedOutboundNoDomain)]
    [AutomationNotificationSetupParameter("processPath", "C:\\Program Files\\Mozilla Firefox\\firefox.exe", NotificationAutomationTarget.WebsiteBlockedOutboundFirefox)]
    [AutomationNotificationSetupParameter("processPath", "C:\\Program Files\\Google\\Chrome\\Application\\chrome.exe", NotificationAutomationTarget.WebsiteBlockedOutboundChrome)]
    [AutomationNotificationSetupParameter("reportOnly", true)]
    [AutomationNotificationSetupParameter("disposition", true)]
    [AutomationNotificationSetupParameter("direction", true, NotificationAutomationTarget.WebsiteBlockedOutboundNoDomain, NotificationAutomationTarget.WebsiteBlockedOutboundEdge, NotificationAutomationTarget.WebsiteBlockedOutboundChrome, NotificationAutomationTarget.WebsiteBlockedOutboundFirefox)]
    [AutomationNotificationSetupParameter("direction", false, NotificationAutomationTarget.RdpBlocked, NotificationAutomationTarget.WebsiteBlockedInbound, NotificationAutomationTarget.WebsiteBlockedInboundNoDomain, NotificationAutomationTarget.WebsiteBlockedInboundFriendlyName, NotificationAutomationTarget.WebsiteBlockedInboundNoDomainFriendlyName)]
    [AutomationNotificationSetupParameter("blockListName", "test")]
    public WebsiteBlockedNotification(string rootTelemetry, string detectionId, bool reportOnly, string blockListName, string domain, string ipAddress, int port, string processPath, bool direction, bool disposition, int threatCategory) : base(ResolveNotificationType(threatCategory), rootTelemetry)
    {
        // ThreatCategory is stored as given even when it is 17, so a caller can read both the raw
        // category and the resolved notification type.
        DetectionId = detectionId;
        ReportOnly = reportOnly;
        BlockListName = blockListName;
        Domain = domain;
        IpAddress = ipAddress;
        Port = port;
        ProcessPath = processPath;
        Direction = direction;
        Disposition = disposition;
        ThreatCategory = threatCategory;
    }
    /// <summary>
    /// A string, and its setup value is the string "0" rather than a number.
    /// </summary>
    public string DetectionId { get; init; }
    public bool ReportOnly { get; init; }
    public string BlockListName { get; init; }
    public string Domain { get; init; }
    public string IpAddress { get; init; }
    public int Port { get; init; }
    public string ProcessPath { get; init; }
    public bool Direction { get; init; }
    public bool Disposition { get; init; }
    public int ThreatCategory { get; init; }
    public MwacNotificationLevel NotificationLevel { get; init; }
    public string ExperimentId { get; init; }
    public string Variant { get; init; }
    /// <summary>
    /// Static so it can run inside the base-constructor argument list, before the instance exists.
    /// Only the exact value 17 maps to RdpBlocked; every other int, including 0 from a null details
    /// or any negative value, maps to WebsiteBlocked. For example 17 gives RdpBlocked, while 16 or
    /// 18 give WebsiteBlocked.
    /// </summary>
    private static NotificationType ResolveNotificationType(int threatCategory)
    {
        const int RESERVED_RDP_THREAT_CATEGORY = 17;
        return threatCategory switch
        {
            RESERVED_RDP_THREAT_CATEGORY => NotificationType.RdpBlocked,
            _ => NotificationType.WebsiteBlocked,
        };
    }
}
