/*
 * Tests the firewall rules tab and the advanced rule editor's port validation without a real
 * firewall. The first test backs WindowsFirewallControlService with a fake IWFCService, which is
 * also wrapped in an ElevatedHelper behind an AssistantProxy. It then polls the tab's list while
 * the service loads and reloads that list on another thread. The second test checks that whether a
 * keyword is accepted in a TCP rule's port field depends on the rule's direction and on which port
 * field holds it.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Services;
using PelvaZo.ViewModels;
using Prism.Events;
using Prism.Regions;
using WindowsFirewallControl;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

public class WindowsFirewallControlRulesTests
{
    [Fact]
    public void RulesTab_ListsTheFirewallsRules_AndADeletedRuleLeavesTheList()
    {
        var rules = new List<Rule> { new() { Name = "Browser" }, new() { Name = "Game" } };
        var firewall = Fake.Of<IWFCService>((method, args) =>
        {
            switch (method.Name)
            {
                case nameof(IWFCService.GetRules):
                    // The fake is called from the service's threads, so reads and deletes take the
                    // same lock; GetRules hands back a copy, so a later delete cannot change a
                    // list already returned.
                    lock (rules)
                    {
                        return rules.ToList();
                    }
                case nameof(IWFCService.DeleteRule):
                    lock (rules)
                    {
                        // The elevated helper deletes the rule it was sent, a copy of the listed one.
                        return rules.RemoveAll(rule => rule.Name == ((Rule)args[0]).Name) == 1;
                    }
            }

            return null;
        });
        var tab = new WindowsFirewallControlRulesViewModel(new WindowsFirewallControlService(firewall, new AssistantProxy(new ElevatedHelper(firewall), NullLoggerFactory.Instance), NullLoggerFactory.Instance), new EventAggregator());
        // Reads the names without locking against the service's refill, so a read made mid-refill
        // can throw; it then counts as empty, and the poll tries again.
        string[] Listed()
        {
            try
            {
                return tab.Rules.Select(rule => rule.Name).ToArray();
            }
            catch (Exception e) when (e is InvalidOperationException or ArgumentOutOfRangeException)
            {
                // The list is being refilled (cleared, then filled) on the service's thread; the next look sees it whole.
                return [];
            }
        }

        // Navigating to the tab starts the first load, and the spin waits up to five seconds for
        // both rules to appear.
        tab.OnNavigatedTo(new NavigationContext(null, null));
        Assert.True(SpinWait.SpinUntil(() => Listed().Length == 2, 5000));

        // Rules[1] has to be Game, since afterwards only Browser is expected to remain.
        tab.DeleteRuleCommand.Execute(tab.Rules[1]);
        Assert.True(SpinWait.SpinUntil(() => Listed().SequenceEqual(["Browser"]), 5000));
    }

    [Fact]
    public void A_TCP_rule_takes_the_port_keywords_of_its_direction()
    {
        TranslationService.LanguageCode = "en-US";
        // Protocol 6 is TCP, and with the local ports type at index 1 an inbound rule accepts RPC.
        var rule = new CustomizeAdvancedRuleViewModel(new EventAggregator(), null, null, null) { Protocol = 6, Direction = RuleDirection.In };
        rule.LocalPortsType = rule.LocalPortsTypes[1];
        rule.LocalPorts = "RPC";
        Assert.Null(rule[nameof(rule.LocalPorts)]);

        // Turning the rule outbound makes the same local value an error, without any edit to the
        // field.
        rule.Direction = RuleDirection.Out;
        Assert.NotNull(rule[nameof(rule.LocalPorts)]);
        // Local ports go back to index 0, and the remote field at index 1 accepts IPHTTPS on this
        // outbound rule.
        rule.LocalPortsType = rule.LocalPortsTypes[0];
        rule.RemotePortsType = rule.RemotePortsTypes[1];
        rule.RemotePorts = "IPHTTPS";
        Assert.Null(rule[nameof(rule.RemotePorts)]);
    }
}
