/*
 * Tests the VPN connection rules screen against a VPNService built directly, on a protection
 * service host restarted in a temporary folder. The add command only publishes the modal event.
 * The test then builds the add rule view model itself and passes it the navigation parameters the
 * event carried, before setting a target and adding it. It checks that the service holds one
 * require rule with the trimmed path, and that the screen's require list shows it while the bypass
 * list stays empty.
 */
using Draberia.Protection.Interop;
using Draberia.ProtectionService;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Events;
using PelvaZo.Interfaces;
using PelvaZo.Services;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Events;
using Prism.Regions;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The VPN connection rules screen: a rule added from the require tab reaches the VPN service and
/// shows in that tab's list.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class VPNConnectionRulesTests : IDisposable
{
    private readonly DirectoryInfo _root = Directory.CreateTempSubdirectory();
    private readonly ConnectedValreTec _valreTec = new();
    private readonly EventAggregator _events = new();
    private readonly VPNService _vpnService;

    public VPNConnectionRulesTests()
    {
        // The shared host is stopped and started on a folder of this test, so the rules start from
        // a fresh state.
        ProtectionServiceHost.Stop();
        ProtectionServiceHost.Start(Path.Combine(_root.FullName, "service"));
        var settings = new CymeTro(_valreTec, new PoliciesService(_valreTec, new UnsubscriptionService(), NullLoggerFactory.Instance), NullLoggerFactory.Instance);
        _vpnService = new VPNService(_valreTec, settings, NullLoggerFactory.Instance);
        _valreTec.Connect();
    }

    public void Dispose()
    {
        // Restarts the host with its default start, so later tests in the collection find it as
        // before, and then removes the temporary folder.
        ProtectionServiceHost.Stop();
        ProtectionServiceHost.Start();
        _root.Delete(true);
    }

    [Fact]
    public void A_rule_added_from_the_require_tab_reaches_the_service_and_the_list()
    {
        var rules = new VPNConnectionRulesViewModel(_events, _vpnService, null, null);
        ISecondaryModalEventPayload opened = null;
        _events.GetEvent<DisplaySecondaryModalEvent>().Subscribe(p => opened = p);

        rules.AddRuleCommand.Execute();
        Assert.Equal(SecondaryModalType.AddVPNConnectionRule, opened.ModalType);

        var addRule = new AddVPNConnectionRuleViewModel(_events, _vpnService);
        // The parameters the screen published are passed on, as region navigation would pass them.
        // The require action asserted below comes through them.
        addRule.OnNavigatedTo(new NavigationContext(null, null, opened.NavigationParameters));
        // Add is disabled while there is no target.
        Assert.False(addRule.AddCommand.CanExecute());
        // The spaces around the path are trimmed before the rule is stored, as the asserts below
        // show.
        addRule.Target = @" C:\mail.exe ";
        addRule.AddCommand.Execute();

        var added = Assert.Single(_vpnService.ConnectionRules);
        Assert.Equal(@"C:\mail.exe", added.Target);
        Assert.Equal(_VPNConnectionRuleAction.VPNConnectionRuleActionRequireVpn, added.RuleAction);
        Assert.Equal(_VPNConnectionRuleType.VPNConnectionRuleTypeFilePath, added.RuleType);
        // The screen's require list shows the new rule without being reloaded.
        Assert.Equal(@"C:\mail.exe", Assert.Single(rules.RequireRules).Target);
        Assert.Empty(rules.BypassRules);
    }
}
