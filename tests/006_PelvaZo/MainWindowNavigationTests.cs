/*
 * Drives MainWindowViewModel only by publishing events on a real Prism EventAggregator, then
 * checks which view each named region holds. The constructor maps every view name the view model
 * navigates to one of two small INavigationAware classes in a DryIoc container, adds six
 * single-active regions, and creates the view model, which is reached afterwards only through its
 * event subscriptions. PageView records the parameters it was navigated with, so a test can see
 * what the view model passed on. FirstScanView is there only to be told apart from PageView. The
 * _firstScanDue field feeds the omniscan fake, so one test can flip it between two publications of
 * the same event.
 */
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.ViewModels;
using Microsoft.Extensions.Logging.Abstractions;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;
using PelvaZo.Core.Enums;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The main window's view model answers the modal and page events by navigating the shell's regions.
/// </summary>
public class MainWindowNavigationTests
{
    /// <summary>
    /// Keeps the parameters of its latest navigation. Answering true to IsNavigationTarget lets
    /// Prism reuse an instance already in the region for the same target.
    /// </summary>
    private sealed class PageView : INavigationAware
    {
        public NavigationParameters Parameters { get; private set; }
        public void OnNavigatedTo(NavigationContext navigationContext) => Parameters = navigationContext.Parameters;
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;
        public void OnNavigatedFrom(NavigationContext navigationContext) { }
    }

    /// <summary>
    /// Does nothing itself. Its distinct type is what shows that the first-scan flow, and not the
    /// dashboard, was navigated.
    /// </summary>
    private sealed class FirstScanView : INavigationAware
    {
        public void OnNavigatedTo(NavigationContext navigationContext) { }
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;
        public void OnNavigatedFrom(NavigationContext navigationContext) { }
    }

    private readonly EventAggregator _events = new();
    private bool _firstScanDue;
    private readonly RegionManager _regions = new();

    public MainWindowNavigationTests()
    {
        var container = new DryIocContainerExtension();
        // Only "OmniscanView" resolves to FirstScanView. Every other name the view model uses
        // resolves to PageView.
        container.Register(typeof(object), typeof(FirstScanView), "OmniscanView");
        foreach (var name in new[] { "AboutView", "WhatsNewView", "ActivateWithMBCodeView", "SettingsView", "DashboardView", "MainHeaderView", "MainNavigationBarView" })
        {
            container.Register(typeof(object), typeof(PageView), name);
        }

        // Prism's region navigation resolves views by name through ContainerLocator, so the
        // locator must point at this container before any event is published.
        ContainerLocator.SetContainerExtension(() => container);
        foreach (var name in new[] { RegionNames.MainWindowContentRegion, RegionNames.MainWindowPrimaryModalRegion,
                     RegionNames.MainWindowSecondaryModalRegion, RegionNames.MainWindowTertiaryModalRegion,
                     RegionNames.MainHeaderRegion, RegionNames.NavigationBarRegion })
        {
            // A SingleActiveRegion keeps at most one active view, which is why Active can use
            // SingleOrDefault. The names must match those the view model navigates.
            _regions.Regions.Add(new SingleActiveRegion { Name = name });
        }

        // The fake answers the ShouldNavigateOmniscan getter with the field's value at the moment
        // of the call, and every other call with null.
        _ = new MainWindowViewModel(_events, _regions, Fake.Of<IOmniscanService>((method, _) => method.Name == "get_ShouldNavigateOmniscan" ? _firstScanDue : null));
    }

    /// <summary>
    /// Returns the region's one active view, or null when the region is empty.
    /// </summary>
    private object Active(string region) => _regions.Regions[region].ActiveViews.SingleOrDefault();

    [Fact]
    public void ModalEventsOpenAndCloseTheirRegions()
    {
        var parameters = new NavigationParameters { { "source", "test" } };
        // The parameters published with the primary modal event must reach the view unchanged, as
        // the "source" entry checked below shows.
        _events.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.About, parameters);
        _events.GetEvent<DisplayTertiaryModalEvent>().Publish(TertiaryModalType.WhatsNew);
        // The secondary modal arrives through MainWindowNavigationRequested with an open reason,
        // not through a modal event of its own.
        _events.GetEvent<MainWindowNavigationRequested>().Publish(OpenReason.Automation, SecondaryModalType.ActivateWithMBCodeView);

        Assert.Equal("test", ((PageView)Active(RegionNames.MainWindowPrimaryModalRegion)).Parameters["source"]);
        Assert.NotNull(Active(RegionNames.MainWindowTertiaryModalRegion));
        Assert.NotNull(Active(RegionNames.MainWindowSecondaryModalRegion));

        // Closing the primary modal must empty only its own region. The secondary modal stays
        // open.
        _events.GetEvent<ClosePrimaryModalEvent>().Publish();
        Assert.Null(Active(RegionNames.MainWindowPrimaryModalRegion));
        Assert.NotNull(Active(RegionNames.MainWindowSecondaryModalRegion));
    }

    [Fact]
    public void MainContentRequestNavigatesThePageWithItsSubpageAndClosesModals()
    {
        // A modal is opened first, so the test can show that the main content request closes it.
        _events.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.About);

        _events.GetEvent<Navigation.MainContentRegionNavigationRequested>()
            .Publish(IMainContentRegionNavigationParams.Settings(SettingsPage.Protection));

        var page = (PageView)Active(RegionNames.MainWindowContentRegion);
        // The subpage reaches the page under the key "page". Settings(SettingsPage.Protection)
        // arrives there as SettingsPage.Protection.
        Assert.Equal(SettingsPage.Protection, page.Parameters["page"]);
        Assert.Null(Active(RegionNames.MainWindowPrimaryModalRegion));
    }

    [Fact]
    public void OpeningTheWindowForASettingsPageNavigatesThatPage()
    {
        // The "ShowSettingsPage" entry of the opening payload is passed on to the content page
        // under "page".
        _events.GetEvent<MainWindowOpened>().Publish(new MainWindowNavigationPayload
        {
            OpenReason = OpenReason.Automation,
            NavigationParameters = new NavigationParameters { { "ShowSettingsPage", SettingsPage.Notifications } }
        });

        Assert.Equal(SettingsPage.Notifications, ((PageView)Active(RegionNames.MainWindowContentRegion)).Parameters["page"]);
    }

    [Fact]
    public void AnOpeningWindowShowsItsHeaderAndNavigationBarAndTheFirstScanFlowWhileItIsDueElseTheDashboard()
    {
        var start = new MainWindowNavigationPayload { OpenReason = OpenReason.Initialization };
        // With _firstScanDue still false, the content region gets a PageView, the dashboard, and
        // the header and navigation bar regions are filled.
        _events.GetEvent<MainWindowOpened>().Publish(start);
        Assert.IsType<PageView>(Active(RegionNames.MainWindowContentRegion));
        Assert.NotNull(Active(RegionNames.MainHeaderRegion));
        Assert.NotNull(Active(RegionNames.NavigationBarRegion));

        // Flipping the flag and publishing the same payload again must replace the content with
        // FirstScanView.
        _firstScanDue = true;
        _events.GetEvent<MainWindowOpened>().Publish(start);
        Assert.IsType<FirstScanView>(Active(RegionNames.MainWindowContentRegion));
    }
}
