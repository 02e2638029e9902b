/*
 * Carries an outbound connection block event as a notification of type OutgoingConnectionBlocked.
 * One constructor takes the rule fields separately and stores them twice: in the flat Name,
 * Program, FirewallAction and FirewallDirection properties, and in a RuleData. The other
 * constructor takes a ready RuleData. The automation attributes give sample values for the first
 * constructor.
 */
using PelvaZo.Services.Dto;
using WindowsFirewallControl;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class OutgoingConnectionBlockedNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.OutgoingConnectionBlocked)]
    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(Name = "name", Value = "Google Chrome")]
    [AutomationNotificationSetupParameter(Name = "program", Value = "C:\\Program Files\\Google\\Chrome\\Application\\chrome.exe")]
    [AutomationNotificationSetupParameter(Name = "firewallAction", Value = RuleAction.Allow)]
    [AutomationNotificationSetupParameter(Name = "firewallDirection", Value = RuleDirection.Out)]
    public OutgoingConnectionBlockedNotification(
        string rootTelemetry,
        string name,
        string program,
        RuleAction firewallAction,
        RuleDirection firewallDirection)
        : base(NotificationType.OutgoingConnectionBlocked, rootTelemetry)
    {
        Name = name;
        Program = program;
        FirewallAction = firewallAction;
        FirewallDirection = firewallDirection;
        // RuleData wraps a fresh Rule, and its initializer sets the same four values, so this
        // constructor leaves the flat properties and RuleData in agreement.
        RuleData = new(new Rule()) { Name = name, Program = program, Action = firewallAction, Direction = firewallDirection, };
    }

    /// <summary>
    /// Only RuleData is set here, so Name and Program stay null and both enum properties keep their
    /// default values.
    /// </summary>
    public OutgoingConnectionBlockedNotification(string rootTelemetry, RuleData ruleData)
        : base(NotificationType.OutgoingConnectionBlocked, rootTelemetry) => RuleData = ruleData;

    public RuleData RuleData { get; init; }

    // for pre firewall architecture migration, the below fields are used to pass rule data values from the service to UI

    public string Name { get; set; }
    public string Program { get; set; }
    public RuleAction FirewallAction { get; set; }
    public RuleDirection FirewallDirection { get; set; }
}
