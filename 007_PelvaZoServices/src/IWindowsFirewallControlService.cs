/*
 * Asynchronous access to the Windows firewall profile, rules and logs. Create, modify and delete
 * each return a bool, and events report changes to the profile, rules and location, and completed
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WindowsFirewallControl;

namespace PelvaZo.Services;

public interface IWindowsFirewallControlService
{
    event Action ProfileChanged;
    event Action LogsLoaded;
    event Action<IReadOnlyList<Rule>> RulesLoaded;
    event Action<FirewallLocation> FirewallLocationChanged;
    event Action RuleChanged;

    Task<FirewallLocation> GetFirewallLocationAsync(CancellationToken cancellationToken = default);
    Task<bool> SetProfileAsync(Profile profile);
    Profile GetProfile();
    Task<IReadOnlyList<Rule>> GetRulesAsync(CancellationToken cancellationToken = default);
    IEnumerable<Rule> Logs { get; }
    bool AreLogsLoaded { get; }
    int LogsCount { get; }
    RuleDirection LogsDirection { get; }
    RuleAction LogsAction { get; }
    /// <summary>
    /// Takes the same kinds of count, direction and action that LogsCount, LogsDirection and
    /// LogsAction expose. It returns a bool rather than the logs, which are read from Logs.
    /// </summary>
    Task<bool> LoadLogsAsync(int count, RuleDirection direction, RuleAction action, CancellationToken cancellationToken = default);
    Task<bool> CreateRuleAsync(Rule rule);
    Task<bool> ModifyRuleAsync(Rule rule);
    Task<bool> DeleteRuleAsync(Rule rule);
}
