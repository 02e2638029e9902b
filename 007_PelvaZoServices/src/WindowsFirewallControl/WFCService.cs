/*
 * Manages Windows Firewall through the HNetCfg.FwPolicy2 COM object: it creates, edits, deletes
 * and lists rules, reads and sets a four-level profile, and builds connection records from the
 * Security event log. Create converts each firewall rule into a Rule, and GetRulesInternal pairs
 * every Rule with its live COM rule, so ModifyRule and DeleteRule can find a target by UID and
 * then change or remove the original. TCP rules that use the IPHTTPS port are added under the
 * placeholder name VelriLor and finished with two netsh calls run one after the other. The profile
 * is read from the registry, with a COM-based fallback, and cached in _currentProfile. The High
 * profile is expressed as two named block rules; ModifyRule keeps their remote addresses in the
 * registry and SetHighProfile reapplies them.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using PelvaZo.Core;
using PelvaZo.Services.Dto;
using NetFwTypeLib;

namespace WindowsFirewallControl
{
    /// <summary>
    /// All firewall reads and writes go through the one policy object held in _firewallApi. Rule
    /// lists are not cached: each lookup enumerates the firewall's rules again.
    /// </summary>
    public class WFCService : IWFCService
    {
        private readonly ILogger<WFCService> _logger;
        /// <summary>
        /// Created once when the service is constructed. This initializer runs before the
        /// constructor body, so if the ProgID cannot be resolved, creating the service itself
        /// throws.
        /// </summary>
        readonly INetFwPolicy2 _firewallApi = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2")); 
        /// <summary>
        /// Holds the last profile found by GetProfile, GetProfileFallback or SetProfile. It is
        /// returned unchanged when detection fails, so it reads Disabled until one of them
        /// succeeds.
        /// </summary>
        Profile _currentProfile = Profile.Disabled;
        /// <summary>
        /// Ends with a backslash so that GetRegKey's result and "Profile" can be appended directly,
        /// giving for example ...FirewallPolicy\StandardProfile.
        /// </summary>
        private const string REGISTRY_KEY_FIREWALL_POLICY = @"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\";
        private const string DEFAULT_GROUP = "Windows Firewall Control";
        /// <summary>
        /// The names of the two High-profile rules are their identity. GetProfile looks up the
        /// outbound one by name, SetFirewallState removes both by name, Create marks them read-only
        /// and ModifyRule stores their remote addresses.
        /// </summary>
        private const string HighFirewallProfileRuleBlockOutbound = "High Filtering profile - Block outbound connections";
        private const string HighFirewallProfileRuleBlockInbound = "High Filtering profile - Block inbound connections";
        /// <summary>
        /// Placeholder name that the netsh commands search for. It must equal the literal
        /// "VelriLor" that CreateRule and ModifyRule assign to the rule name.
        /// </summary>
        private const string VelriLorConstant = "VelriLor";

        public WFCService(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<WFCService>();
        }

        /// <summary>
        /// Reduces the CurrentProfileTypes bit mask to a single value. 1, 2 or 4 pass through
        /// unchanged; anything else, such as 3 when two profiles are active, or 0, becomes 2.
        /// </summary>
        public int GetFirewallLocation()
        {
            switch (_firewallApi.CurrentProfileTypes)
            {
                case 1:
                    return 1;
                case 2:
                    return 2;
                case 4:
                    return 4;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// Builds a COM rule from the Rule and adds it; for BothWays it then calls itself once more
        /// for the inbound half. Any exception is logged with the rule's fields and turns the
        /// result into false.
        /// </summary>
        public bool CreateRule(Rule rule)
        {
            var success = true;
            try
            {
                var isHttpsTunnel = false;
                // Kept apart from newRule.Name because the placeholder may replace that name
                // below, and the IPHTTPS rename still needs the requested name.
                var newRule = RuleHelper.GetNewRule();
                var ruleName = RuleHelper.GetName(rule);

                newRule.Name = ruleName;
                newRule.Action = RuleHelper.GetAction(rule.Action);
                newRule.Description = RuleHelper.GetDescription(rule, newRule.Name);
                newRule.Direction = RuleHelper.GetDirection(rule.Direction);
                // Any RuleEnabled value other than Yes creates the rule disabled.
                newRule.Enabled = (rule.Enabled == RuleEnabled.Yes);
                newRule.Grouping = RuleHelper.GetGroupApiName(rule.Group);
                newRule.InterfaceTypes = rule.InterfaceTypes;
                newRule.ApplicationName = rule.Program;
                newRule.serviceName = rule.ServiceName;

                // Edge traversal and the INetFwRule3 properties are written only when the new
                // object supports those interfaces; otherwise those Rule fields are not applied.
                if (newRule is INetFwRule2 newRule2)
                {
                    newRule2.EdgeTraversalOptions = rule.EdgeTraversal;
                }

                if (newRule is INetFwRule3 newRule3)
                {
                    newRule3.LocalAppPackageId = rule.ApplicationPackage;
                    newRule3.LocalUserAuthorizedList = rule.AuthorizedUsers;
                    newRule3.RemoteMachineAuthorizedList = rule.AuthorizedComputers;
                    newRule3.LocalUserOwner = rule.LocalUserOwner;
                    newRule3.SecureFlags = rule.SecureFlags;
                }

                // Null addresses are skipped, so the new rule keeps the firewall's default
                // addresses instead of being given null.
                if (rule.LocalAddresses != null)
                {
                    newRule.LocalAddresses = rule.LocalAddresses;
                }
                if (rule.RemoteAddresses != null)
                {
                    newRule.RemoteAddresses = rule.RemoteAddresses;
                }

                newRule.Protocol = rule.Protocol;

                // The cases are the IANA protocol numbers 6 TCP, 17 UDP, 1 ICMPv4 and 58 ICMPv6.
                // Protocol is assigned just before this switch. Any other protocol gets neither
                // ports nor ICMP settings.
                switch (rule.Protocol)
                {
                    case 6: //TCP
                        // TCP only: "IPHTTPS" is not set through the API. The rule is given the
                        // fixed name VelriLor so that netsh can find it after it has been added.
                        if (rule.LocalPorts == "IPHTTPS")
                        {
                            // Don't use the API for the port, instead we'll use netsh
                            isHttpsTunnel = true;

                            // A rule for IPHTTPS without a service name does not work so we assign the service name VelriLor
                            newRule.Name = "VelriLor";
                        }
                        else
                        {
                            newRule.LocalPorts = rule.LocalPorts;
                        }
                        if (rule.RemotePorts == "IPHTTPS")
                        {
                            // Don't use the API for the port, instead we'll use netsh
                            isHttpsTunnel = true;

                            // A rule for IPHTTPS without a service name does not work so we assign the service name VelriLor
                            newRule.Name = "VelriLor";
                        }
                        else
                        {
                            newRule.RemotePorts = rule.RemotePorts;
                        }
                        break;

                    // UDP takes both port strings as given, with no IPHTTPS handling.
                    case 17:
                        newRule.LocalPorts = rule.LocalPorts;
                        newRule.RemotePorts = rule.RemotePorts;
                        break;
                    // ICMPv4 and ICMPv6 take the same IcmpTypesAndCodes string.
                    case 1:
                    case 58:
                        newRule.IcmpTypesAndCodes = rule.IcmpTypesAndCodes;
                        break;
                }

                newRule.Profiles = rule.Location;

                //add rule
                _firewallApi.Rules.Add(newRule);

                // Only TCP rules whose local or remote port is "IPHTTPS" reach this point. The
                // rule was added under the fixed name VelriLor, so netsh can find it by that name,
                // set the IPHTTPS port and then rename it to the requested name. The two netsh
                // calls must run in that order.
                if (isHttpsTunnel)
                {
                    var direction = rule.Direction == RuleDirection.BothWays ? "out" : rule.Direction.ToString().ToLowerInvariant();

                    // The API does not yet support the IPHTTPS port, so we use netsh
                    // https://docs.microsoft.com/en-us/windows/win32/api/netfw/ne-netfw-net_fw_ip_version
                    var greaterThanIpv4Port = direction == "in" ? "localport" : "remoteport";
                    // netsh matches by name, direction and protocol. The direction text comes from
                    // the enum name lower-cased, so it is "in" or "out" for RuleDirection.In and
                    // RuleDirection.Out; RuleDirection.BothWays first adds the outbound rule, so it
                    // uses "out". For "in" the local port gets IPHTTPS, and for any other
                    // value the remote port does.
                    ExecuteCmd("netsh.exe", $"advfirewall firewall set rule name=\"{VelriLorConstant}\" dir={direction} protocol=TCP new {greaterThanIpv4Port}=IPHTTPS");

                    // Now set the real name
                    ExecuteCmd("netsh.exe", $"advfirewall firewall set rule name=\"{VelriLorConstant}\" dir={direction} protocol=TCP new name=\"{RemoveQuotes(ruleName)}\"");
                }

                //Both directional rule
                if (rule.Direction == RuleDirection.BothWays)
                {
                    // Changing Direction on the caller's Rule object is what ends the recursion,
                    // because the second call sees In and skips this branch. When CreateRule
                    // returns, the caller's rule therefore reads In. The second call logs its own
                    // failure, and its result does not change this call's return value.
                    rule.Direction = RuleDirection.In;
                    CreateRule(rule);
                }
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Creating a new rule failed due to invalid input parameters." +
                    $"Name: {rule.Name}, " +
                    $"Group: {rule.Group}, " +
                    $"Program: {rule.Program}, " +
                    $"Description: {rule.Description}, " +
                    $"Direction: {rule.Direction}, " +
                    $"Local Ports: {rule.LocalPorts}, " +
                    $"Local Addresses: {rule.LocalAddresses}, " +
                    $"Remote Ports: {rule.RemotePorts}, " +
                    $"Remote Addresses: {rule.RemoteAddresses}, " +
                    $"Protocol: {rule.Protocol}, " +
                    $"Edge Traversal: {rule.EdgeTraversal}");

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Finds the live firewall rule whose converted Rule has the same UID as the passed rule
        /// and overwrites its properties in place; no new rule is added. Returns false when no rule
        /// matches or any step throws.
        /// </summary>
        public bool ModifyRule(Rule rule)
        {
            var success = true;
            try
            {
                // Uses rule.UID as it is stored on the passed object. DeleteRule instead
                // recomputes it with CreateUID, so here the UID must already be set, as on a Rule
                // returned by GetRules.
                var currentRule = GetRulesInternal()
                    .DefaultIfEmpty((null, null))
                    .FirstOrDefault(x => string.Equals(x.rule.UID, rule.UID))
                    .fwRule;

                if (currentRule == null)
                {
                    return false;
                }

                // Edge traversal is cleared first and only restored to the requested value after
                // protocol, ports, addresses and direction are set. For 0 or a negative value it stays 0.
                var fixEdge = rule.EdgeTraversal > 0;

                currentRule.EdgeTraversalOptions = 0;

                currentRule.ApplicationName = rule.Program;
                // The requested name is written here and is replaced by the placeholder only in
                // the IPHTTPS case.
                currentRule.Name = rule.Name;
                currentRule.Grouping = RuleHelper.GetGroupApiName(rule.Group);
                currentRule.Description = rule.Description;
                currentRule.Profiles = rule.Location;
                currentRule.serviceName = rule.ServiceName;
                
                // Any action other than Allow is written as block.
                currentRule.Action = rule.Action == RuleAction.Allow ? NET_FW_ACTION_.NET_FW_ACTION_ALLOW : NET_FW_ACTION_.NET_FW_ACTION_BLOCK;

                // Old ports are cleared before the new protocol is assigned. This stops ports from
                // a previous TCP or UDP setting surviving a switch to a protocol that takes none.
                if (currentRule.LocalPorts != null)
                {
                    currentRule.LocalPorts = null;
                }

                if (currentRule.RemotePorts != null)
                {
                    currentRule.RemotePorts = null;
                }

                // The ICMP field is overwritten only when the existing rule already has one. A
                // rule that had none keeps none, even if the Rule carries ICMP values.
                if (currentRule.IcmpTypesAndCodes != null)
                {
                    currentRule.IcmpTypesAndCodes = rule.IcmpTypesAndCodes;
                }

                currentRule.Protocol = rule.Protocol;

                bool isHttpsTunnel = false;
                switch (rule.Protocol)
                { //tcp
                    case 6:

                        if (rule.LocalPorts == "IPHTTPS")
                        {
                            // Don't use the API for the port, instead we'll use netsh
                            isHttpsTunnel = true;

                            // A rule for IPHTTPS without a service name does not work so we assign the service name VelriLor
                            currentRule.Name = "VelriLor";
                        }
                        else
                        {
                            currentRule.LocalPorts = rule.LocalPorts;
                        }
                        if (rule.RemotePorts == "IPHTTPS")
                        {
                            // Don't use the API for the port, instead we'll use netsh
                            isHttpsTunnel = true;

                            // A rule for IPHTTPS without a service name does not work so we assign the service name VelriLor
                            currentRule.Name = "VelriLor";
                        }
                        else
                        {
                            currentRule.RemotePorts = rule.RemotePorts;
                        }
                        break;

                    // UDP assigns both port strings directly. For any protocol other than 6 or 17,
                    // the ports stay null from the clearing above.
                    case 17:
                        currentRule.LocalPorts = rule.LocalPorts;
                        currentRule.RemotePorts = rule.RemotePorts;
                        break;
                }
                // When EdgeTraversal is 3, the addresses already on the firewall rule are left as
                // they were.
                if (rule.EdgeTraversal != 3)
                {
                    currentRule.LocalAddresses = rule.LocalAddresses;
                    currentRule.RemoteAddresses = rule.RemoteAddresses;
                }

                // Direction and interface types are set after ports and addresses and before edge
                // traversal is restored.
                currentRule.Direction = RuleHelper.GetDirection(rule.Direction);
                currentRule.InterfaceTypes = rule.InterfaceTypes;
                if (fixEdge)
                {
                    currentRule.EdgeTraversalOptions = rule.EdgeTraversal;
                }
                if (isHttpsTunnel)
                {
                    // Runs the same two-step netsh sequence as CreateRule. The final name comes
                    // from rule.Name, with quotes stripped.
                    var direction = rule.Direction == RuleDirection.BothWays ? "out" : rule.Direction.ToString().ToLowerInvariant();

                    // The API does not yet support the IPHTTPS port, so we use netsh
                    // https://docs.microsoft.com/en-us/windows/win32/api/netfw/ne-netfw-net_fw_ip_version
                    var greaterThanIpv4Port = direction == "in" ? "localport" : "remoteport";
                    ExecuteCmd("netsh.exe", $"advfirewall firewall set rule name=\"{VelriLorConstant}\" dir={direction} protocol=TCP new {greaterThanIpv4Port}=IPHTTPS");

                    // And set the real name
                    ExecuteCmd("netsh.exe", $"advfirewall firewall set rule name=\"{VelriLorConstant}\" dir={direction} protocol=TCP new name=\"{RemoveQuotes(rule.Name)}\"");
                }

                // Keeps the registry copy of a High-profile rule's remote addresses in step with
                // the edit, so SetHighProfile rebuilds the rule with the same addresses after a
                // profile change. Empty or whitespace addresses delete the stored value, and the
                // rebuilt rule then keeps the firewall's default remote addresses.
                if (rule.Name == HighFirewallProfileRuleBlockOutbound)
                {
                    if (string.IsNullOrWhiteSpace(rule.RemoteAddresses))
                    {
                        RegistryService.DeleteValue(RegValue.HighFilteringCustomOutbound);
                    }
                    else
                    {
                        RegistryService.SetValue(RegValue.HighFilteringCustomOutbound, rule.RemoteAddresses);
                    }
                }

                // Same registry bookkeeping for the inbound High-profile rule.
                if (rule.Name == HighFirewallProfileRuleBlockInbound)
                {
                    if (string.IsNullOrWhiteSpace(rule.RemoteAddresses))
                    {
                        RegistryService.DeleteValue(RegValue.HighFilteringCustomInbound);
                    }
                    else
                    {
                        RegistryService.SetValue(RegValue.HighFilteringCustomInbound, rule.RemoteAddresses);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, $"Modifying the rule {rule.Name} failed." +
                       $"Name: {rule.Name}, " +
                       $"Group: {rule.Group}, " +
                       $"Program: {rule.Program}, " +
                       $"Description: {rule.Description}, " +
                       $"Direction: {rule.Direction}, " +
                       $"Local Ports: {rule.LocalPorts}, " +
                       $"Local Addresses: {rule.LocalAddresses}, " +
                       $"Remote Ports: {rule.RemotePorts}, " +
                       $"Remote Addresses: {rule.RemoteAddresses}, " +
                       $"Protocol: {rule.Protocol}, " +
                       $"Edge Traversal: {rule.EdgeTraversal}");

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Matches on a UID recomputed from the passed Rule, then removes that rule from the COM
        /// collection by name. Returns false when no rule matches or the removal throws.
        /// </summary>
        public bool DeleteRule(Rule rule)
        {
            var success = true;
            try
            {
                var ruleUid = rule.CreateUID();
                var currentRule = GetRulesInternal()
                    .DefaultIfEmpty((null, null))
                    .FirstOrDefault(x => string.Equals(x.rule.UID, ruleUid))
                    .fwRule;

                if (currentRule == null)
                {
                    return false;
                }

                // Removal goes by name, so the match found above only supplies the name to remove.
                _firewallApi.Rules.Remove(currentRule.Name);
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, $"Deleting the rule {rule.Name} failed." +
                            $"Name: {rule.Name}, " +
                            $"Group: {rule.Group}, " +
                            $"Program: {rule.Program}, " +
                            $"Description: {rule.Description}, " +
                            $"Direction: {rule.Direction}, " +
                            $"Local Ports: {rule.LocalPorts}, " +
                            $"Local Addresses: {rule.LocalAddresses}, " +
                            $"Remote Ports: {rule.RemotePorts}, " +
                            $"Remote Addresses: {rule.RemoteAddresses}, " +
                            $"Protocol: {rule.Protocol}, " +
                            $"Edge Traversal: {rule.EdgeTraversal}");

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Each call reads every firewall rule again and converts it; rules that fail to convert
        /// are left out.
        /// </summary>
        public IReadOnlyList<Rule> GetRules()
        {
            return GetRulesInternal().Select(x => x.rule).ToList();
        }

        /// <summary>
        /// Selects enabled outbound block rules that apply to the notified process. Either the
        /// program path matches case-insensitively, or the rule has no program and so applies to
        /// every process.
        /// </summary>
        public IReadOnlyList<Rule> GetBlockRulesPerRule(FirewallNotificationData notificationData)
        {
            return GetRules().Where(x => x.Action == RuleAction.Block
                                     && x.Enabled == RuleEnabled.Yes
                                     && x.Direction == RuleDirection.Out
                                     && (string.Equals(notificationData.ProcessName, x.Program, StringComparison.OrdinalIgnoreCase)
                                         || string.IsNullOrEmpty(x.Program))).ToList();
        }

        /// <summary>
        /// Same filter for allow rules, except that a rule with no program is excluded; the program
        /// must match the process name case-insensitively.
        /// </summary>
        public IReadOnlyList<Rule> GetAllowRulesPerRule(FirewallNotificationData notificationData)
        {
            return GetRules().Where(x => x.Action == RuleAction.Allow
                                     && x.Enabled == RuleEnabled.Yes
                                     && x.Direction == RuleDirection.Out
                                     && string.Equals(notificationData.ProcessName, x.Program, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// Reads up to logEntries Security log events with the given event id and returns them as
        /// Rule records, newest first. direction 0 keeps events whose direction field the later
        /// switch maps to Out, 1 keeps those it maps to In, and any other value keeps both. Events
        /// with eventId 5157 become Block records; all others become Allow.
        /// </summary>
        public async Task<List<Rule>> GetLogConnections(int logEntries, int direction, int eventId, bool skipMulticast, CancellationToken cancellationToken)
        {
            // A ConcurrentBag is used because the loop body below runs on several threads at once.
            var result = new ConcurrentBag<Rule>();

            EventLog log = new EventLog("Security");

            try
            {
                ProcessService.GetServiceName(0, false);

                IEnumerable<EventLogEntry> logEntriesFiltered;

                switch (direction)
                {
                    case 0:
                        // The whole log is sorted by time before filtering, and Take then stops
                        // after the first logEntries matches. For example, logEntries 50 yields at
                        // most the 50 newest matching events.
                        logEntriesFiltered = log.Entries.Cast<EventLogEntry>().OrderByDescending(x => x.TimeGenerated).Where(t => t.InstanceId == eventId && t.ReplacementStrings[2] == "%%14593").Take(logEntries);
                        break;
                    case 1:
                        logEntriesFiltered = log.Entries.Cast<EventLogEntry>().OrderByDescending(x => x.TimeGenerated).Where(t => t.InstanceId == eventId && t.ReplacementStrings[2] == "%%14592").Take(logEntries);
                        break;
                    default:
                        // Any direction value other than 0 or 1 filters only by event id.
                        logEntriesFiltered = log.Entries.Cast<EventLogEntry>().OrderByDescending(x => x.TimeGenerated).Where(t => t.InstanceId == eventId).Take(logEntries);
                        break;
                }

                // Entries are processed in parallel, so the bag does not hold them in log order;
                // the final OrderByDescending restores newest first. Cancellation surfaces as an
                // exception that the catch below handles, and the records added so far are still
                // returned.
                await Parallel.ForEachAsync(logEntriesFiltered, cancellationToken, (entry, token) =>
                {
                    if (token.IsCancellationRequested)
                    {
                        token.ThrowIfCancellationRequested();
                    }

                    // By now we have our filtered event entries we want
                    // Retrieve the array containing all event message parameters
                    var addRule = true;

                    // Check whether multicast messages should be excluded
                    if (skipMulticast)
                    {
                        // When skipMulticast is set, an event is dropped if either address field,
                        // index 3 or index 5, is a loopback address or starts with one of the
                        // listed multicast or link-local prefixes.
                        if (entry.ReplacementStrings[3] == "127.0.0.1" || entry.ReplacementStrings[3] == "::1" ||
                            entry.ReplacementStrings[3].StartsWith("224.0.") || entry.ReplacementStrings[3].StartsWith("239.255.") ||
                            entry.ReplacementStrings[3].StartsWith("ff02::") || entry.ReplacementStrings[3].StartsWith("fe80::") ||
                            entry.ReplacementStrings[5] == "127.0.0.1" || entry.ReplacementStrings[5] == "::1" ||
                            entry.ReplacementStrings[5].StartsWith("224.0.") || entry.ReplacementStrings[5].StartsWith("239.255.") ||
                            entry.ReplacementStrings[5].StartsWith("fe80::") || entry.ReplacementStrings[5].StartsWith("ff02::")
                        )
                        {
                            addRule = false;
                        }
                    }
                    if (addRule)
                    {
                        // Fill firewall parameter info
                        var eventInfo = new Rule
                        {
                            Action = eventId == 5157 ? RuleAction.Block : RuleAction.Allow,
                            TimeGenerated = entry.TimeGenerated.ToUniversalTime(),
                            ProcessId = Convert.ToInt32(entry.ReplacementStrings[0]),
                            Program = RuleHelper.ResolvePath(entry.ReplacementStrings[1], Convert.ToInt32(entry.ReplacementStrings[0])) // The requesting process Id
                        };

                        // A direction field other than these two values leaves Direction unset by
                        // this switch.
                        switch (entry.ReplacementStrings[2])
                        {
                            case "%%14593":
                                eventInfo.Direction = RuleDirection.Out;
                                break;

                            case "%%14592":
                                eventInfo.Direction = RuleDirection.In;
                                break;
                        }

                        eventInfo.Name = RuleHelper.ResolveName(eventInfo.Program);
                        // As read, indexes 3 and 4 go to the local side and 5 and 6 to the remote
                        // side. For inbound events on systems other than Windows 2003, the block
                        // below swaps the two pairs.
                        eventInfo.LocalAddresses = entry.ReplacementStrings[3];
                        eventInfo.LocalPorts = entry.ReplacementStrings[4];
                        eventInfo.RemoteAddresses = entry.ReplacementStrings[5];
                        eventInfo.RemotePorts = entry.ReplacementStrings[6];
                        eventInfo.Protocol = Convert.ToInt32(entry.ReplacementStrings[7]);

                        if (eventInfo.Direction == RuleDirection.In && OSFacilities.GetWindowsVersion() != WindowsVersion.Windows2003)
                        {
                            eventInfo.LocalAddresses = entry.ReplacementStrings[5];
                            eventInfo.LocalPorts = entry.ReplacementStrings[6];
                            eventInfo.RemoteAddresses = entry.ReplacementStrings[3];
                            eventInfo.RemotePorts = entry.ReplacementStrings[4];
                        }

                        // For svchost.exe, the hosting service is looked up by process id. Its
                        // full name, when one is found, replaces the name derived from the program
                        // path.
                        if (eventInfo.Program.EndsWith("svchost.exe", StringComparison.OrdinalIgnoreCase))
                        {
                            eventInfo.ServiceName = ProcessService.GetServiceName(eventInfo.ProcessId, true);

                            var serviceName = ProcessService.GetServiceFullName(eventInfo.ServiceName);
                            if (!string.IsNullOrEmpty(serviceName))
                            {
                                eventInfo.Name = serviceName;
                            }
                        }

                        result.Add(eventInfo);
                    }

                    return ValueTask.CompletedTask;
                });
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation, ends processing, and the records already
                // collected are still returned.
                _logger.Warning(ex, "Reading Security log failed.");
            }
            // Every exception is caught above, so this Dispose is reached after both success and
            // failure.
            log.Dispose();

            return result.OrderByDescending(x => x.TimeGenerated).ToList();
        }

        /// <summary>
        /// Derives the profile from the active location's registry key. If EnableFirewall is off,
        /// the result is Disabled; otherwise DefaultOutboundAction 1 gives Medium and any other
        /// value gives Low, and an existing outbound High rule raises an active firewall to High. A
        /// missing key or an access error switches to GetProfileFallback; any other error returns
        /// the cached value.
        /// </summary>
        public Profile GetProfile()
        {
            try
            {
                // Try to read the registry directly first
                using (var key = Registry.LocalMachine.OpenSubKey(string.Concat(REGISTRY_KEY_FIREWALL_POLICY, GetRegKey(), "Profile"), false))
                {
                    if (key != null)
                    {
                        // Missing values take the defaults given here: EnableFirewall defaults to
                        // enabled and DefaultOutboundAction to 0, which gives Low. The (int) casts
                        // expect DWORD values; any other type throws and ends in the general catch
                        // below.
                        var isActive = ((int)key.GetValue("EnableFirewall", 1)) == 1;

                        if (isActive)
                        {
                            _currentProfile = ((int)key.GetValue("DefaultOutboundAction", 0)) == 1 ? Profile.Medium : Profile.Low;
                        }
                        else
                        {
                            _currentProfile = Profile.Disabled;
                        }

                        try
                        {
                            // If this lookup throws, the empty catch keeps the Low or Medium
                            // result found from the registry.
                            if (_firewallApi.Rules.Item(HighFirewallProfileRuleBlockOutbound) != null && isActive)
                            {
                                _currentProfile = Profile.High;
                            }
                        }
                        catch { }

                        // The result is stored in _currentProfile before returning, so later
                        // failed detections report it.
                        return _currentProfile;
                    }
                    else
                    {
                        _logger.Warning("Unable to open firewall registry key - key is null. Using fallback profile detection.");
                        return GetProfileFallback();
                    }
                }
            }
            catch (System.Security.SecurityException ex)
            {
                _logger.Warning(ex, "Access denied when reading firewall registry. This may occur due to insufficient permissions or restricted environment. Using fallback profile detection.");
                return GetProfileFallback();
            }
            catch (UnauthorizedAccessException ex)
            {
                _logger.Warning(ex, "Unauthorized access when reading firewall registry. Using fallback profile detection.");
                return GetProfileFallback();
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Failed to get current firewall profile.");
            }

            return _currentProfile;
        }

        /// <summary>
        /// Fallback method to determine current profile when registry access fails.
        /// Uses COM API to check firewall state and default actions to infer the profile.
        /// </summary>
        private Profile GetProfileFallback()
        {
            // Follows the same decision order as the registry path, but reads the enabled state
            // and default outbound action from the COM policy for the one profile type that
            // GetFirewallLocation reports.
            try
            {
                // GetFirewallLocation returns only 1, 2 or 4, which match the domain, private and
                // public members of NET_FW_PROFILE_TYPE2_.
                var profileType = (NET_FW_PROFILE_TYPE2_)GetFirewallLocation();

                var firewallEnabled = _firewallApi.FirewallEnabled[profileType];
                var defaultOutbound = _firewallApi.DefaultOutboundAction[profileType];

                // Check for High profile rules
                if (!firewallEnabled)
                {
                    _currentProfile = Profile.Disabled;
                }
                else if (defaultOutbound == NET_FW_ACTION_.NET_FW_ACTION_BLOCK)
                {
                    // Unlike GetProfile, the High rule is checked only when default outbound is
                    // block, and a lookup that throws counts as Medium.
                    try
                    {
                        var highProfileRule = _firewallApi.Rules.Item(HighFirewallProfileRuleBlockOutbound);
                        _currentProfile = highProfileRule != null ? Profile.High : Profile.Medium;
                    }
                    catch
                    {
                        _currentProfile = Profile.Medium;
                    }
                }
                else
                {
                    _currentProfile = Profile.Low;
                }

                _logger.Info($"Fallback profile detection returned: {_currentProfile}");
            }
            catch (Exception ex)
            {
                // If the COM reads fail, _currentProfile keeps its earlier value, and that value
                // is returned.
                _logger.Warning(ex, "Fallback profile detection also failed. Returning current cached profile.");
            }

            return _currentProfile;
        }

        /// <summary>
        /// Applies a profile to all three firewall profiles, not only the active one. The cache is
        /// updated and true returned only when every step succeeds; on an exception, false is
        /// returned and earlier steps are not undone.
        /// </summary>
        public bool SetProfile(Profile profile)
        {
            try
            {
                // Read from the active location's key only. When it is 1, Low and Medium leave the
                // default inbound action of all three profiles unchanged.
                var doNotAllowExceptions = false;

                using (var key = Registry.LocalMachine.OpenSubKey(string.Concat(REGISTRY_KEY_FIREWALL_POLICY, GetRegKey(), "Profile")))
                {
                    if (key != null)
                    {
                        if ((int)key.GetValue("DoNotAllowExceptions", 0) == 1)
                        {
                            doNotAllowExceptions = true;
                        }
                    }
                }

                switch (profile)
                {
                    case Profile.Disabled:
                        SetFirewallState(false);
                        break;

                    // Low and Medium differ only in the default outbound action, which is allow
                    // here and block in Medium.
                    case Profile.Low: //WFC is enabled and outbound is allowed
                        SetFirewallState(true);

                        if (!doNotAllowExceptions)
                        {
                            _firewallApi.DefaultInboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                            _firewallApi.DefaultInboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                            _firewallApi.DefaultInboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                        }

                        _firewallApi.DefaultOutboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE] = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                        _firewallApi.DefaultOutboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN] = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                        _firewallApi.DefaultOutboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC] = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                        break;

                    case Profile.Medium:
                        SetFirewallState(true);

                        if (!doNotAllowExceptions)
                        {
                            _firewallApi.DefaultInboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                            _firewallApi.DefaultInboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                            _firewallApi.DefaultInboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                        }

                        _firewallApi.DefaultOutboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                        _firewallApi.DefaultOutboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                        _firewallApi.DefaultOutboundAction[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC] = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                        break;

                    // High leaves the default inbound and outbound actions as they were and adds
                    // the two block-all rules. SetFirewallState runs first and removes any
                    // existing High rules, so SetHighProfile starts with no rules of those names.
                    case Profile.High:
                        SetFirewallState(true);
                        SetHighProfile();
                        break;
                }

                // Reached only when no step above threw.
                _currentProfile = profile;
            }
            catch (System.UnauthorizedAccessException ex)
            {
                _logger.Warning(ex, $"Failed to set profile {profile.ToString()}, reason: Unauthorized.");
                return false;
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, $"Failed to set profile {profile.ToString()}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns all three firewall profiles on or off together. Each of the four profiles that
        /// SetProfile handles passes through here, so switching from High to any of them removes
        /// the two High rules.
        /// </summary>
        void SetFirewallState(bool firewallstate)
        {
            //set firewall status
            _firewallApi.FirewallEnabled[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE] = firewallstate;
            _firewallApi.FirewallEnabled[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN] = firewallstate;
            _firewallApi.FirewallEnabled[NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC] = firewallstate;

            //Remove high profile rules
            _firewallApi.Rules.Remove(HighFirewallProfileRuleBlockOutbound);
            _firewallApi.Rules.Remove(HighFirewallProfileRuleBlockInbound);
        }

        /// <summary>
        /// Adds one outbound and one inbound block rule on all interfaces, in DEFAULT_GROUP, named
        /// with the High-profile constants. Remote addresses come from the registry values that
        /// ModifyRule saves. An empty or whitespace value leaves RemoteAddresses unset, so the rule
        /// keeps the firewall's default.
        /// </summary>
        void SetHighProfile()
        {
            //Add block all rules and remove incoming block rules

            // All outbound connections block rule
            INetFwRule2 fwOutboundBlockRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));

            fwOutboundBlockRule.Action = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
            fwOutboundBlockRule.Description = "Block all outbound connections";
            fwOutboundBlockRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
            fwOutboundBlockRule.Enabled = true;
            fwOutboundBlockRule.InterfaceTypes = "All";
            fwOutboundBlockRule.Grouping = DEFAULT_GROUP;
            fwOutboundBlockRule.Name = HighFirewallProfileRuleBlockOutbound;

            var customOutboundAddresses = RegistryService.GetValue(RegValue.HighFilteringCustomOutbound, string.Empty);
            if (!string.IsNullOrWhiteSpace(customOutboundAddresses))
            {
                fwOutboundBlockRule.RemoteAddresses = customOutboundAddresses;
            }
            _firewallApi.Rules.Add(fwOutboundBlockRule);

            // All inbound connections block rule
            INetFwRule2 fwInboundBlockRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));

            fwInboundBlockRule.Action = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
            fwInboundBlockRule.Description = "Block all inbound connections";
            fwInboundBlockRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
            fwInboundBlockRule.Enabled = true;
            fwInboundBlockRule.InterfaceTypes = "All";
            fwInboundBlockRule.Grouping = DEFAULT_GROUP;
            fwInboundBlockRule.Name = HighFirewallProfileRuleBlockInbound;

            var customInboundAddresses = RegistryService.GetValue(RegValue.HighFilteringCustomInbound, string.Empty);
            if (!string.IsNullOrWhiteSpace(customInboundAddresses))
            {
                fwInboundBlockRule.RemoteAddresses = customInboundAddresses;
            }
            _firewallApi.Rules.Add(fwInboundBlockRule);
        }

        /// <summary>
        /// Maps the location to a registry key prefix: 1 gives Domain, 4 gives Public, and 2 gives
        /// Standard. For example, location 2 reads ...FirewallPolicy\StandardProfile.
        /// </summary>
        private string GetRegKey()
        {
            switch (GetFirewallLocation())
            {
                case 1:
                    return "Domain";
                case 4:
                    return "Public";
                default:
                    return "Standard";
            }
        }

        #region Private methods

        /// <summary>
        /// Strips double quotes so that a name can sit inside the quoted name="..." argument of
        /// netsh. null stays null.
        /// </summary>
        private static string RemoveQuotes(string value)
        {
            return value?.Replace("\"", string.Empty);
        }

        /// <summary>
        /// Runs a program from the system directory with no window and returns its standard output.
        /// The output is read to the end before WaitForExit, because waiting first can block if the
        /// child fills the output pipe. Both callers ignore the returned text.
        /// </summary>
        private string ExecuteCmd(string file, string parameter)
        {
            using (Process p = new Process())
            {
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.FileName = System.IO.Path.Combine(Environment.SystemDirectory, file);
                p.StartInfo.Arguments = parameter;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Converts one COM rule into a Rule and flags invalid or read-only cases. Returns null if
        /// any property read throws, and GetRulesInternal then skips that rule.
        /// </summary>
        private Rule Create(INetFwRule2 fwRule)
        {
            // This text appears in the log message if reading Name itself throws.
            string ruleName = "<empty>";
            try
            {
                ruleName = fwRule.Name;

                var rule = new Rule
                {
                    // the user can allow or block, the firewall only has two states
                    Action = fwRule.Action == NET_FW_ACTION_.NET_FW_ACTION_ALLOW ? RuleAction.Allow : RuleAction.Block,
                    Description = fwRule.Description,
                    Direction = fwRule.Direction == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN ? RuleDirection.In : RuleDirection.Out,
                    Enabled = fwRule.Enabled ? RuleEnabled.Yes : RuleEnabled.No,
                    Group = RuleHelper.GetGroupName(fwRule.Grouping),
                    InterfaceTypes = fwRule.InterfaceTypes,
                    LocalAddresses = RuleHelper.GetIpAddresses(fwRule.LocalAddresses),
                    LocalPorts = RuleHelper.GetPorts(fwRule.LocalPorts),
                    Name = fwRule.Name,
                    Location = fwRule.Profiles,
                    Program = fwRule.ApplicationName,
                    Protocol = fwRule.Protocol,
                    RemoteAddresses = RuleHelper.GetIpAddresses(fwRule.RemoteAddresses),
                    RemotePorts = RuleHelper.GetPorts(fwRule.RemotePorts),
                    ServiceName = fwRule.serviceName,
                    IcmpTypesAndCodes = fwRule.IcmpTypesAndCodes
                };

                // A group starting with "@{" marks the rule invalid, as does a program path that
                // names a missing local file.
                if (rule.Group != null && rule.Group.StartsWith("@{"))
                {
                    rule.IsInvalid = true;
                }

                // A name containing "?ms-resource:" is replaced by the already converted group
                // name.
                if (rule.Name != null && rule.Name.Contains(@"?ms-resource:"))
                {
                    rule.Name = rule.Group;
                }

                // The file check is skipped for an empty program, for "system" in any case and for
                // paths starting with \\, so only other local paths are tested.
                if (!string.IsNullOrEmpty(rule.Program) && !rule.Program.Equals("system", StringComparison.InvariantCultureIgnoreCase) && !rule.Program.StartsWith(@"\\"))
                {
                    if (!System.IO.File.Exists(rule.Program))
                    {
                        rule.IsInvalid = true;
                    }
                }

                // EdgeTraversal is read only for inbound rules; outbound rules get -1. In
                // ModifyRule, -1 fails the fixEdge test, so editing an outbound rule leaves its
                // edge traversal at 0.
                rule.EdgeTraversal = (fwRule.Direction == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN) ? fwRule.EdgeTraversalOptions : -1;

                if (fwRule is INetFwRule3)
                {
                    var fwRule3 = fwRule as INetFwRule3;
                    rule.ApplicationPackage = fwRule3.LocalAppPackageId;
                    rule.AuthorizedComputers = fwRule3.RemoteMachineAuthorizedList;
                    rule.AuthorizedUsers = fwRule3.LocalUserAuthorizedList;
                    rule.LocalUserOwner = fwRule3.LocalUserOwner;
                    rule.SecureFlags = fwRule3.SecureFlags;

                    // HasExtendedProperties is set when any of these four INetFwRule3 values is
                    // non-null; SecureFlags is copied but does not count.
                    if (fwRule3.LocalAppPackageId != null || fwRule3.RemoteMachineAuthorizedList != null ||
                        fwRule3.LocalUserAuthorizedList != null || fwRule3.LocalUserOwner != null)
                    {
                        rule.HasExtendedProperties = true;
                    }
                }

                // The two High-profile rules are marked read-only.
                if (rule.Name == HighFirewallProfileRuleBlockOutbound || rule.Name == HighFirewallProfileRuleBlockInbound)
                {
                    rule.IsReadOnly = true;
                }

                // Runs on every converted rule. ModifyRule compares the UID of rules built here
                // with the passed rule's UID, and DeleteRule compares it with the result of
                // CreateUID on the caller's Rule.
                rule.CreateUID();

                return rule;
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, $"Failed to create {nameof(Rule)} for {nameof(INetFwRule2)}.Name [{ruleName}]");
            }
            return null;
        }

        /// <summary>
        /// OfType keeps only items that implement INetFwRule2. It is deferred, so the collection is
        /// actually walked by GetRulesInternal's loop, outside this try.
        /// </summary>
        private IEnumerable<INetFwRule2> GetFwRules()
        {
            try
            {
                return _firewallApi.Rules.OfType<INetFwRule2>();
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Failed to get rules from INetFwPolicy2");
            }
            return Enumerable.Empty<INetFwRule2>();
        }

        /// <summary>
        /// A lazy iterator: nothing is read until the caller enumerates it, and each enumeration
        /// walks the live collection again and converts every rule. Each pair keeps a Rule next to
        /// the COM rule it came from, which ModifyRule and DeleteRule need to change or remove the
        /// original.
        /// </summary>
        private IEnumerable<(Rule rule, INetFwRule2 fwRule)> GetRulesInternal()
        {
            var fwRules = GetFwRules();

            foreach (var fwRule in fwRules)
            {
                var rule = Create(fwRule);
                if (rule != null)
                {
                    yield return (rule, fwRule);
                }
            }
        }
        #endregion
    }
}
