/*
 * Declares the contract for a firewall-control service and the enums it uses. The service creates,
 * modifies, deletes and lists rules. It looks up block and allow rules for a notification, reads
 * logged connections asynchronously, and gets or sets the filtering profile. Rule operations
 * report success as a bool.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WindowsFirewallControl;

public interface IWFCService
{
    int GetFirewallLocation();
    bool CreateRule(Rule rule);
    bool ModifyRule(Rule rule);
    bool DeleteRule(Rule rule);
    IReadOnlyList<Rule> GetRules();
    IReadOnlyList<Rule> GetBlockRulesPerRule(PelvaZo.Services.Dto.FirewallNotificationData notificationData);
    IReadOnlyList<Rule> GetAllowRulesPerRule(PelvaZo.Services.Dto.FirewallNotificationData notificationData);
    /// <summary>
    /// Direction and event id are passed as plain ints, not the enums below. The query can be
    /// cancelled through the token.
    /// </summary>
    Task<List<Rule>> GetLogConnections(int logEntries, int direction, int eventId, bool skipMulticast, CancellationToken cancellationToken);
    Profile GetProfile();
    bool SetProfile(WindowsFirewallControl.Profile profile);
}

public enum NotificationBehavior
{
    BehaviorNotSet = 0,
    BehaviorAllow = 2,
    BehaviorBlock = 4,
    /// <summary>
    /// Each combined member is a sum of 2, 4 and 8, so AllowBlock is 6 (2 + 4) and
    /// AllowBlockDisabled is 14 (2 + 4 + 8).
    /// </summary>
    BehaviorAllowBlock = 6,
    BehaviorDisabled = 8,
    BehaviorAllowDisabled = 10,
    BehaviorBlockDisabled = 12,
    BehaviorAllowBlockDisabled = 14
}

public enum Profile
{
    /// <summary>
    /// The implicit values run from High at 0 to NotSet at 4. The aliases below reuse these
    /// numbers, so HighFiltering equals High.
    /// </summary>
    High,
    Medium,
    Low,
    Disabled,
    NotSet,

    // The same profiles under the names the firewall page's converters use.
    HighFiltering = High,
    MediumFiltering = Medium,
    LowFiltering = Low,
    NoFilteringBlocked = Disabled,
    NoFilteringOff = NotSet
}

public enum RegValue
{
    AuditMode,
    InstallMode,
    LastDay,
    HighFilteringCustomInbound,
    HighFilteringCustomOutbound,
    SafeMode,
    SecureBoot,
    SecureRules,
    SecureRulesMode,
    SecureGroups
}

public enum RuleAction
{
    Allow,
    Block
}

public enum RuleDirection
{
    Out,
    In,
    BothWays,
    /// <summary>
    /// These aliases reuse Out (0), In (1) and BothWays (2), so Both and IO compare equal to
    /// BothWays.
    /// </summary>
    Outbound = Out,
    Inbound = In,
    Both = BothWays,
    IO = BothWays
}

public enum RuleEnabled
{
    Yes,
    No
}

public enum WFCAssistantActionResult
{
    Success = 0,
    Failed = 1
}

public enum WFCErrorState
{
    FailedToDeserializeAssistantResponse = 0,
    PipeCommunicationFailed = 1,
    Unknown = 2,
    AssistantNotStarted = 3
}
