using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using WindowsFirewallControl;

namespace PelvaZo.Services;

/// <summary>
/// The firewall screens' view of the Windows firewall: WFCService's calls run off the caller's
/// thread, and each change or load is announced by its event.
/// </summary>
public class WindowsFirewallControlService : IWindowsFirewallControlService
{
    // Windows Filtering Platform audit events: a connection permitted, a connection blocked.
    private const int ConnectionPermittedEventId = 5156;
    private const int ConnectionBlockedEventId = 5157;

    private readonly IWFCService _wfcService;
    private readonly ILogger _logger;
    private FirewallLocation _firewallLocation = FirewallLocation.Unknown;
    private IReadOnlyList<Rule> _logs = [];

    public WindowsFirewallControlService(IWFCService wfcService, ILoggerFactory loggerFactory)
    {
        _wfcService = wfcService;
        _logger = loggerFactory.CreateLogger<WindowsFirewallControlService>();
    }

    public event Action? ProfileChanged;
    public event Action? LogsLoaded;
    public event Action<IReadOnlyList<Rule>>? RulesLoaded;
    public event Action<FirewallLocation>? FirewallLocationChanged;
    public event Action? RuleChanged;

    public IEnumerable<Rule> Logs => _logs;
    public bool AreLogsLoaded { get; private set; }
    public int LogsCount { get; private set; }
    public RuleDirection LogsDirection { get; private set; } = RuleDirection.BothWays;
    public RuleAction LogsAction { get; private set; } = RuleAction.Block;

    public async Task<FirewallLocation> GetFirewallLocationAsync(CancellationToken cancellationToken = default)
    {
        var location = (FirewallLocation)await Task.Run(_wfcService.GetFirewallLocation, cancellationToken);
        if (location != _firewallLocation)
        {
            _firewallLocation = location;
            FirewallLocationChanged?.Invoke(location);
        }

        return location;
    }

    public Profile GetProfile() => _wfcService.GetProfile();

    public async Task<bool> SetProfileAsync(Profile profile)
    {
        var set = await Task.Run(() => _wfcService.SetProfile(profile));
        if (set)
        {
            ProfileChanged?.Invoke();
        }

        return set;
    }

    public async Task<IReadOnlyList<Rule>> GetRulesAsync(CancellationToken cancellationToken = default)
    {
        var rules = await Task.Run(_wfcService.GetRules, cancellationToken);
        RulesLoaded?.Invoke(rules);
        return rules;
    }

    /// <summary>
    /// Reads the newest connections of the security log that the firewall blocked or permitted,
    /// in the direction asked; the filters are kept for the next visit of the logs page.
    /// </summary>
    public async Task<bool> LoadLogsAsync(int count, RuleDirection direction, RuleAction action, CancellationToken cancellationToken = default)
    {
        LogsCount = count;
        LogsDirection = direction;
        LogsAction = action;
        try
        {
            var eventId = action == RuleAction.Block ? ConnectionBlockedEventId : ConnectionPermittedEventId;
            _logs = await _wfcService.GetLogConnections(count, (int)direction, eventId, true, cancellationToken);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.LogWarning(ex, "Could not read the firewall's connection log.");
            return false;
        }

        AreLogsLoaded = true;
        LogsLoaded?.Invoke();
        return true;
    }

    public Task<bool> CreateRuleAsync(Rule rule) => ChangeRuleAsync(() => _wfcService.CreateRule(rule));

    public Task<bool> ModifyRuleAsync(Rule rule) => ChangeRuleAsync(() => _wfcService.ModifyRule(rule));

    public Task<bool> DeleteRuleAsync(Rule rule) => ChangeRuleAsync(() => _wfcService.DeleteRule(rule));

    private async Task<bool> ChangeRuleAsync(Func<bool> change)
    {
        var changed = await Task.Run(change);
        if (changed)
        {
            RuleChanged?.Invoke();
        }

        return changed;
    }
}
