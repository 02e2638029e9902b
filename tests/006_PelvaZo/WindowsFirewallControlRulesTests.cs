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
        string[] Listed()
        {
            try
            {
                return tab.Rules.Select(rule => rule.Name).ToArray();
            }
            catch (InvalidOperationException)
            {
                // The list is being refilled on the service's thread; the next look sees it whole.
                return [];
            }
        }

        tab.OnNavigatedTo(new NavigationContext(null, null));
        Assert.True(SpinWait.SpinUntil(() => Listed().Length == 2, 5000));

        tab.DeleteRuleCommand.Execute(tab.Rules[1]);
        Assert.True(SpinWait.SpinUntil(() => Listed().SequenceEqual(["Browser"]), 5000));
    }
}
