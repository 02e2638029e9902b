using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using System.Collections.Generic;
using WindowsFirewallControl;

namespace PelvaZo.Models.NotificationModels;

/// <summary>
/// Turns firewall block logs into notifications for outbound connections. There is at most one per
/// remote address and port every 30 seconds, and connections matched by an existing block or allow
/// rule are skipped.
/// </summary>
public class WindowsFirewallControlNotifier
{
    /// <summary>
    /// A rule protocol equal to this value matches every connection protocol.
    /// </summary>
    private const int ANYPROTOCOL = 256;
    private const int ANYLOCATION = int.MaxValue; // Equal to 0x7FFFFFFF (aka RULE_STATE_ALL)
    private const int FIREWALL_NOTIFICATION_TIMEOUT = 30; // in seconds

    private readonly INotificationsManager _notificationsManager;
    private readonly IVPNService _vpnService;
    private readonly IWFCService _wfcService;
    private readonly ILogger<WindowsFirewallControlNotifier> _logger;
    private readonly string _rootTelemetry = "NotificationWFCBlocked";
    /// <summary>
    /// The cache is used only to suppress duplicates; entries expire 30 seconds after they are set,
    /// however often they are hit.
    /// </summary>
    private readonly MemoryCache _firewallCache = new(new MemoryCacheOptions());
    private readonly MemoryCacheEntryOptions _firewallCacheTTL;

    public WindowsFirewallControlNotifier(
        INotificationsManager notificationsManager,
        IVPNService vpnService,
        IWFCService wfcService,
        ILoggerFactory loggerFactory)
    {
        _notificationsManager = notificationsManager;
        _vpnService = vpnService;
        _wfcService = wfcService;
        _logger = loggerFactory.CreateLogger<WindowsFirewallControlNotifier>();

        _vpnService.FirewallNotificationDataChanged += OnFirewallNotificationDataChanged;
        // Caching Firewall Logging to avoid duplicate notifications in a small period of time
        _firewallCacheTTL = new() { AbsoluteExpirationRelativeToNow = System.TimeSpan.FromSeconds(FIREWALL_NOTIFICATION_TIMEOUT) };
    }

    public void OnFirewallNotificationDataChanged(List<FirewallNotificationData> notifications)
    {
        foreach (FirewallNotificationData notification in notifications)
        {
            // This is an exact, case-sensitive comparison; every other direction value is
            // processed as outbound.
            if (notification.Direction == "Inbound")
            {
                continue;
            }

            // WFC logs the device name with a null character at the end, causing the device name to be incorrect in the toast text.
            // We added the merge to stop processing those.
            // For example: Outbound blocked program Device\AppData\Dropbox.exe\0000   "\Device\AppData\Dropbox.exe\0000" was blocked by MWFC\Default App
            // We are also adding a extra .Replace("\\u0000", "").TrimEnd('\\') in case the bug shows up again for DLP
            string processName = notification.ProcessName.TrimEnd('\0').Replace("\\u0000", "", System.StringComparison.OrdinalIgnoreCase).TrimEnd('\\');
            // The caller's object is changed in place, so rule matching and the notification both
            // use the resolved path.
            notification.ProcessName = RuleHelper.ResolvePath(processName, 0);
            string firewallCacheKey = $"{notification.RemoteIpAddress}:{notification.RemotePort}";

            // This check runs before any firewall query, so repeats within the window cost no rule
            // lookups.
            if (_firewallCache.TryGetValue(firewallCacheKey, out _))
            {
                continue;
            }

            // Location must be set before matching, because MatchesLocation compares it against
            // each rule.
            notification.Location = _wfcService.GetFirewallLocation();
            if (!AllowThisNotification(notification))
            {
                // There is an existing & enabled 'Allow' rule for this connection,
                // so there is nothing to notify about. Skip this log entry.
                continue;
            }

            _logger.Info("Showing Windows Firewall Control notification");
            // The key is cached only when a notification is actually shown. Entries skipped
            // because a rule matched are evaluated again next time.
            _firewallCache.Set(firewallCacheKey, notification, _firewallCacheTTL);
            var rule = new RuleData(new Rule
            {
                Name = RuleHelper.ResolveName(notification.ProcessName),
                Program = notification.ProcessName,
                Action = RuleAction.Block,
                Direction = RuleDirection.Outbound,
            });

            _notificationsManager.Add(new OutgoingConnectionBlockedNotification(_rootTelemetry, rule));
        }
    }

    // For notifications that were already blocked by WFC, check if any of the enabled 'Allow' rules
    // would have allowed this connection. If so, no need to notify the user.
    private bool AllowThisNotification(FirewallNotificationData notification)
    {
        // Returns false as soon as any block rule, then any allow rule, matches the connection. It
        // returns true only when no rule matches, including when both lists are empty.
        var blockFirewallRules = _wfcService.GetBlockRulesPerRule(notification);
        foreach (var blockFirewallRule in blockFirewallRules)
        {
            if (DoesRuleMatchConnection(notification, blockFirewallRule))
            {
                return false;
            }
        }

        var allowFirewallRules = _wfcService.GetAllowRulesPerRule(notification);
        foreach (var allowFirewallRule in allowFirewallRules)
        {
            if (DoesRuleMatchConnection(notification, allowFirewallRule))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Determines whether a connection matches a firewall rule.
    /// A firewall rule is a match if:
    /// - The ports used in the connection are also in the firewall rule.
    /// - The IP addresses used in the connection are also in the firewall rule.
    /// - The protocol used in the connection matches the one present in the firewall rule.
    /// - The program used in the connection matches the one present in the firewall rule.
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="firewallRule"></param>
    /// <returns></returns>
    private bool DoesRuleMatchConnection(FirewallNotificationData connection, Rule firewallRule)
    {
        // All six conditions must hold. A null port, address or program on the rule acts as a
        // wildcard.
        return MatchesPort(connection.LocalPort, firewallRule.LocalPorts) &&
               MatchesPort(connection.RemotePort, firewallRule.RemotePorts) &&
               MatchesAddress(connection.RemoteIpAddress, firewallRule.RemoteAddresses) &&
               MatchesProtocol(connection.Protocol, firewallRule.Protocol) &&
               MatchesLocation(connection.Location, firewallRule.Location) &&
               MatchesProgram(connection.ProcessName, firewallRule.Program);
    }

    private bool MatchesPort(int connectionPort, string? rulePorts)
    {
        // The connection port is passed as its decimal string, e.g. 443 becomes "443".
        return rulePorts is null || DataValidations.IsPortInRange(connectionPort.ToString(), rulePorts);
    }

    private bool MatchesAddress(string connectionAddress, string? ruleAddresses)
    {
        return ruleAddresses is null || DataValidations.IsIpAddressInRange(connectionAddress, ruleAddresses);
    }

    private bool MatchesProtocol(int connectionProtocol, int ruleProtocol)
    {
        return ruleProtocol == ANYPROTOCOL || ruleProtocol == connectionProtocol;
    }

    private bool MatchesLocation(int connectionLocation, int ruleLocation)
    {
        // int.MaxValue on the rule covers every location without a range check.
        return ruleLocation == ANYLOCATION || DataValidations.IsLocationInRange(connectionLocation, ruleLocation);
    }

    private bool MatchesProgram(string? connectionProgram, string? ruleProgram)
    {
        // The comparison ignores case. A null rule program matches any connection, but a null
        // connection program matches only a null rule program.
        return ruleProgram is null || string.Equals(ruleProgram, connectionProgram, System.StringComparison.OrdinalIgnoreCase);
    }
}
