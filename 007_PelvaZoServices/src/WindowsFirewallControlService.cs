using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using WindowsFirewallControl;

namespace PelvaZo.Services;

/// <summary>
/// The firewall screens' view of the Windows firewall: the rules, profile and location are read
/// through WFCService; the profile and rule changes and the connection log, which need
/// administrator rights, go to the elevated helper through IAssistantProxy. The calls run off the
/// caller's thread, and each change or load is announced by its event.
/// </summary>
public class WindowsFirewallControlService : IWindowsFirewallControlService
{
    // Windows Filtering Platform audit events: a connection permitted, a connection blocked.
    private const int ConnectionPermittedEventId = 5156;
    private const int ConnectionBlockedEventId = 5157;

    private readonly IWFCService _wfcService;
    private readonly IAssistantProxy _assistantProxy;
    private readonly ILogger _logger;
    private FirewallLocation _firewallLocation = FirewallLocation.Unknown;
    private IReadOnlyList<Rule> _logs = [];

    public WindowsFirewallControlService(IWFCService wfcService, IAssistantProxy assistantProxy, ILoggerFactory loggerFactory)
    {
        _wfcService = wfcService;
        _assistantProxy = assistantProxy;
        _logger = loggerFactory.CreateLogger<WindowsFirewallControlService>();
    }

    public event Action? ProfileChanged;
    public event Action? LogsLoaded;
    public event Action<IReadOnlyList<Rule>>? RulesLoaded;
    public event Action<FirewallLocation>? FirewallLocationChanged;
    public event Action? RuleChanged;

    public IEnumerable<Rule> Logs => _logs;
    public bool AreLogsLoaded { get; private set; }
    // The logs page's first choices: the newest 20 connections blocked both ways.
    public int LogsCount { get; private set; } = 20;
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
        var set = (await Task.Run(() => _assistantProxy.SetWindowsFirewallProfile(profile))).Success;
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
    /// Reads, through the elevated helper, the newest connections of the security log that the
    /// firewall blocked or permitted, in the direction asked; the filters are kept for the next
    /// visit of the logs page.
    /// </summary>
    public async Task<bool> LoadLogsAsync(int count, RuleDirection direction, RuleAction action, CancellationToken cancellationToken = default)
    {
        LogsCount = count;
        LogsDirection = direction;
        LogsAction = action;
        var eventId = action == RuleAction.Block ? ConnectionBlockedEventId : ConnectionPermittedEventId;
        var request = new WFCLogsRequest { Count = count, Direction = (int)direction, EventId = eventId, SkipMulticast = true };
        var response = await Task.Run(() => _assistantProxy.GetWindowsFirewallLogs(request)).WaitAsync(cancellationToken);
        if (!response.Success)
        {
            _logger.LogWarning("Could not read the firewall's connection log: {Error}.", response.Error);
            return false;
        }

        _logs = response.Response;
        AreLogsLoaded = true;
        LogsLoaded?.Invoke();
        return true;
    }

    public Task<bool> CreateRuleAsync(Rule rule) => ChangeRuleAsync(() => _assistantProxy.CreateWindowsFirewallRule(rule));

    public Task<bool> ModifyRuleAsync(Rule rule) => ChangeRuleAsync(() => _assistantProxy.ModifyWindowsFirewallRule(rule));

    public Task<bool> DeleteRuleAsync(Rule rule) => ChangeRuleAsync(() => _assistantProxy.DeleteWindowsFirewallRule(rule));

    private async Task<bool> ChangeRuleAsync(Func<Task<AssistantResponse<bool, WFCErrorState>>> change)
    {
        var changed = (await Task.Run(change)).Success;
        if (changed)
        {
            RuleChanged?.Invoke();
        }

        return changed;
    }
}
