/*
 * Builds the firewall window and its service from App's container, with a fake IWFCService
 * standing for the firewall and a fake analytics service that answers nothing. The logs test opens
 * the window through the primary modal event and waits for the service's first log load. It then
 * switches to the logs tab, refreshes, and finally closes the window and reopens it on that tab.
 * Throughout, it records every GetLogConnections call under a lock so it can count the loads. The
 * second test checks that creating a rule through the service reports failure and raises no
 * RuleChanged when the fake is never reached.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using WindowsFirewallControl;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>The firewall window and its service as App's container makes them; the changes and the log go to the elevated helper.</summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class WindowsFirewallControlWindowTests : ProtectionServiceTest
{
    private readonly DryIocContainerExtension _container;

    public WindowsFirewallControlWindowTests()
    {
        _container = AppContainer.Create(_valreTec, _unsubscription);
        // Answers every call with null.
        _container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
    }

    [Fact]
    public void The_logs_page_reached_through_the_firewall_window_shows_the_first_load_Refresh_repeats_it_and_opening_again_starts_no_other()
    {
        // Holds the three arguments of each GetLogConnections call, so the test can count the
        // loads and compare what each one asked for.
        var requests = new List<(int, int, int)>();
        var firewall = Fake.Of<IWFCService>((method, args) =>
        {
            if (method.Name != nameof(IWFCService.GetLogConnections))
            {
                return null;
            }

            lock (requests)
            {
                requests.Add(((int)args[0], (int)args[1], (int)args[2]));
            }

            // Returns one blocked entry as a completed task, whatever the arguments.
            return Task.FromResult(new List<Rule> { new() { Name = "Blocked game", Program = @"C:\Games\game.exe" } });
        });
        _container.RegisterInstance(firewall);
        // Reading the security log needs the helper, which is played here on the test's firewall.
        _container.RegisterInstance<IAssistantProxy>(new AssistantProxy(new ElevatedHelper(firewall), NullLoggerFactory.Instance));
        var regions = _container.Resolve<IRegionManager>();
        foreach (var name in new[] { RegionNames.MainWindowPrimaryModalRegion, "WindowsFirewallControlContentRegion" })
        {
            regions.Regions.Add(new SingleActiveRegion { Name = name });
        }

        // The views are WPF controls; their view models stand in their place under the views' names.
        _container.Register(typeof(object), typeof(WindowsFirewallControlViewModel), "WindowsFirewallControlView");
        _container.Register(typeof(object), typeof(WindowsFirewallControlOverviewViewModel), "WindowsFirewallControlOverviewView");
        _container.Register(typeof(object), typeof(WindowsFirewallControlLogsViewModel), "WindowsFirewallControlLogsView");
        ContainerLocator.SetContainerExtension(() => _container);
        _ = _container.Resolve<MainWindowViewModel>();
        // Created through DetectionHistoryTests.OnUiThread, so it is built on that helper's thread
        // rather than the test's.
        _ = DetectionHistoryTests.OnUiThread(_container.Resolve<INavigationService>);
        var service = _container.Resolve<IWindowsFirewallControlService>();

        _container.Resolve<IEventAggregator>().GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.WindowsFirewallControl);
        var window = Assert.IsType<WindowsFirewallControlViewModel>(Assert.Single(regions.Regions[RegionNames.MainWindowPrimaryModalRegion].ActiveViews));
        // The load runs in the background; the tab is switched only once AreLogsLoaded is set,
        // waiting up to five seconds.
        Assert.True(SpinWait.SpinUntil(() => service.AreLogsLoaded, 5000));
        // The tab switch also runs on the helper's thread, like the navigation service's creation.
        DetectionHistoryTests.OnUiThread(() => window.SelectedTabIndex = (int)WindowsFirewallControlTab.Logs);

        var logs = Assert.IsType<WindowsFirewallControlLogsViewModel>(Assert.Single(regions.Regions["WindowsFirewallControlContentRegion"].ActiveViews));
        Assert.Equal(["Blocked game"], logs.Logs.Select(entry => entry.Name));
        // The page's defaults: 20 items, both directions, blocked entries, and no load still
        // running.
        Assert.Equal((20, RuleDirection.BothWays, RuleAction.Block, false), (logs.ItemsCount, logs.Direction, logs.Action, logs.LogsLoading));
        // The refresh ends before the window opens again, so no reload empties the list as it is read.
        var reloaded = new ManualResetEventSlim();
        service.LogsLoaded += reloaded.Set;
        logs.RefreshCommand.Execute();
        Assert.True(reloaded.Wait(5000));
        // Exactly two identical calls, the first load and the refresh, each passing 20 as its
        // first argument, the page's ItemsCount.
        Assert.Equal([(20, 2, 5157), (20, 2, 5157)], requests);

        // Opened again, here on its logs tab, the window shows the loaded logs and starts no other helper.
        var events = _container.Resolve<IEventAggregator>();
        // Closing the window and reopening it with the tab parameter lands directly on the logs
        // tab.
        events.GetEvent<ClosePrimaryModalEvent>().Publish();
        events.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.WindowsFirewallControl, new NavigationParameters { { "tab", WindowsFirewallControlTab.Logs } });
        Assert.Equal(["Blocked game"], Assert.IsType<WindowsFirewallControlLogsViewModel>(Assert.Single(regions.Regions["WindowsFirewallControlContentRegion"].ActiveViews)).Logs.Select(entry => entry.Name));
        // Within a second no third GetLogConnections call arrives, so reopening reused the logs
        // already loaded.
        Assert.False(SpinWait.SpinUntil(() => { lock (requests) return requests.Count > 2; }, 1000));
    }

    [Fact]
    public async Task A_rule_created_through_the_service_goes_to_the_elevated_helper_which_cannot_start_here_so_the_caller_gets_the_failure()
    {
        var created = 0;
        // If reached, the fake would count the call and answer true; it is registered before the
        // service is resolved, so the service receives it.
        _container.RegisterInstance(Fake.Of<IWFCService>((method, _) => method.Name == nameof(IWFCService.CreateRule) ? ++created > 0 : null));
        var service = _container.Resolve<IWindowsFirewallControlService>();
        var changed = 0;
        service.RuleChanged += () => changed++;

        // The result is false and both counts stay at zero: the call never reached the fake, and
        // the service raised no RuleChanged for it.
        Assert.False(await service.CreateRuleAsync(new Rule { Name = "Game", Program = @"C:\Games\game.exe" }));
        Assert.Equal((0, 0), (created, changed));
    }
}
