using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The VPN settings page (VPNSettingsViewModel, the view model Prism gives VPNSettingsView) on the VPN
/// service and policies as App registers them; the user answers its confirmations in turn.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class VPNSettingsPageTests : ProtectionServiceTest
{
    /// <summary>
    /// Answers for the fake dialog service, taken first in first out; a dialog shown with the queue
    /// empty makes Dequeue throw and fails the test.
    /// </summary>
    private readonly Queue<ButtonResult> _answers = new();
    private readonly Prism.DryIoc.DryIocContainerExtension _container;
    private readonly IVPNService _vpn;
    private readonly IPoliciesService _policies;

    public VPNSettingsPageTests()
    {
        // App sets the display language at its start; the confirmations are its texts.
        TranslationService.LanguageCode = "en-US";
        _container = AppContainer.Create(_valreTec, _unsubscription);
        // The fake ignores which method was called and invokes the call's third argument as the
        // result callback, so the callback runs inside the dialog call itself.
        _container.RegisterInstance(Fake.Of<IDialogService>((_, args) =>
        {
            ((Action<IDialogResult>)args[2])(new DialogResult(_answers.Dequeue()));
            return null;
        }));
        // Read back after the page acts, so the asserts see what the page's setters pushed into
        // the services.
        _vpn = _container.Resolve<IVPNService>();
        _policies = _container.Resolve<IPoliciesService>();
        // The page reads the customizations, which ask the licence as the start connects it.
        _container.Resolve<ILicenseService>();
        _valreTec.Connect();
    }

    [Fact]
    public void The_kill_switch_once_confirmed_turns_on_auto_launch_and_auto_connect_and_the_driver_chosen_is_the_services()
    {
        _policies.AutoStartService = false;
        var page = _container.Resolve<VPNSettingsViewModel>();
        var changed = new List<string>();
        page.PropertyChanged += (_, e) => changed.Add(e.PropertyName);
        // Three answers for three dialogs: Cancel for the first attempt, then OK for each of the
        // two confirmations the second attempt asks.
        _answers.Enqueue(ButtonResult.Cancel);
        _answers.Enqueue(ButtonResult.OK);
        _answers.Enqueue(ButtonResult.OK);

        page.KillSwitchEnabled = true;
        // The Cancel left every setting as it was, including AutoStartService, which was set false
        // above.
        Assert.False(_vpn.KillSwitchEnabled || _vpn.AutoConnect || _policies.AutoStartService);

        page.KillSwitchEnabled = true;
        // After both OKs the kill switch has also turned on auto-connect in the VPN service and
        // auto-start in the policies, and the page shows both.
        Assert.True(_vpn.KillSwitchEnabled && _vpn.AutoConnect && _policies.AutoStartService);
        Assert.True(page.AutoLaunch && page.AutoConnect);
        // AutoConnect was changed on the service side, so the page has to raise its own
        // notification for the view to refresh.
        Assert.Contains(nameof(page.AutoConnect), changed);

        // TunnelDrivers holds pairs whose Item2 is the driver type, and exactly one entry must be
        // WireGuardNT.
        var wireGuard = Assert.Single(page.TunnelDrivers, driver => driver.Item2 == _VPNDriverType.VPNCoDriverTypeWireGuardNT);
        // No answer is left in the queue, so the driver change must reach the service without a
        // confirmation; any dialog now would throw on Dequeue.
        page.VPNDriverType = wireGuard.Item2;
        Assert.Equal(_VPNDriverType.VPNCoDriverTypeWireGuardNT, _vpn.VPNDriverType);
        Assert.Empty(_answers);
    }

    [Fact]
    public void The_page_follows_the_services_changes_while_shown_and_stops_once_left_for_another_page()
    {
        var regions = _container.Resolve<IRegionManager>();
        regions.Regions.Add(new SingleActiveRegion { Name = "SettingsRegion" });
        // Region navigation resolves its target as object under the view's name, so each view
        // model is registered under its view's name.
        _container.Register(typeof(object), typeof(VPNSettingsViewModel), "VPNSettingsView");
        _container.Register(typeof(object), typeof(ProtectionSettingsViewModel), "ProtectionSettingsView");
        // Points Prism's static locator at this container before any navigation runs.
        ContainerLocator.SetContainerExtension(() => _container);
        var settings = _container.Resolve<SettingsViewModel>();
        settings.VPNPageCommand.Execute();
        var page = Assert.IsType<VPNSettingsViewModel>(Assert.Single(regions.Regions["SettingsRegion"].ActiveViews));
        var changed = new List<string>();
        page.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        // Toggling makes this a change whatever the starting value, and the change must yield
        // exactly one notification, AutoConnect.
        _vpn.AutoConnect = !_vpn.AutoConnect;
        Assert.Equal([nameof(page.AutoConnect)], changed);
        // Navigating to the protection page replaces the VPN page in the single-active region;
        // from then on the page must stop listening to the service.
        settings.ProtectionPageCommand.Execute();
        _vpn.AutoConnect = !_vpn.AutoConnect;

        // Only the first notification is still there, because the second toggle reached no page.
        Assert.Single(changed);
    }

    [Fact]
    public void The_rule_counts_open_the_rules_on_their_tab_and_the_alternate_dns_is_saved_from_its_modal()
    {
        var regions = _container.Resolve<IRegionManager>();
        // Two regions are needed: the rules open in the primary modal and the DNS dialog in the
        // secondary one.
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowPrimaryModalRegion });
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowSecondaryModalRegion });
        // The views are WPF controls; their view models stand in their place under the views' names.
        _container.Register(typeof(object), typeof(VPNConnectionRulesViewModel), "VPNConnectionRulesView");
        _container.Register(typeof(object), typeof(AlternateDNSViewModel), "AlternateDNSView");
        ContainerLocator.SetContainerExtension(() => _container);
        // Constructed with the event aggregator and the region manager for what it sets up with
        // them; the instance itself is not kept.
        _ = new MainWindowViewModel(_container.Resolve<IEventAggregator>(), regions, null);
        var page = _container.Resolve<VPNSettingsViewModel>();
        _vpn.AddConnectionRule(new ConnectionRule { RuleAction = _VPNConnectionRuleAction.VPNConnectionRuleActionBypassVpn, RuleType = _VPNConnectionRuleType.VPNConnectionRuleTypePortNumber, Target = "8080" });
        // One bypass rule on a port and no require rule give the counts (0, 1).
        Assert.Equal((0, 1), (page.RequireRulesCount, page.BypassRulesCount));

        // Opened from the bypass count, the rules modal starts on tab 1 and lists the rule added
        // above.
        page.BypassRulesCommand.Execute();
        var rules = Assert.IsType<VPNConnectionRulesViewModel>(Assert.Single(regions.Regions[RegionNames.MainWindowPrimaryModalRegion].ActiveViews));
        Assert.Equal(1, rules.SelectedTabIndex);
        Assert.Equal("8080", Assert.Single(rules.BypassRules).Target);

        page.AlternateDnsCommand.Execute();
        var dns = Assert.IsType<AlternateDNSViewModel>(Assert.Single(regions.Regions[RegionNames.MainWindowSecondaryModalRegion].ActiveViews));
        dns.Ip = "009.009.009.009";
        Assert.Null(dns[nameof(dns.Ip)]);
        dns.SaveCommand.Execute();
        Assert.Equal("9.9.9.9", page.DNSServerOverride);
        // Saving also closes the DNS modal and leaves its region empty.
        Assert.Empty(regions.Regions[RegionNames.MainWindowSecondaryModalRegion].ActiveViews);
    }
}
