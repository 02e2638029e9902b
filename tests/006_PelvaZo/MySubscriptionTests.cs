/*
 * Opens the My Subscription page and the device summary modal on the container from
 * AppContainer.Create. View models are registered under the view names, so region navigation
 * creates them directly. The constructor resolves ILicenseService before connecting _valreTec,
 * then adds three regions and creates a MainWindowViewModel that answers the modal events. Both
 * tests expect the free licence and a seat list holding only this computer.
 */
using PelvaZo.Core;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// My Subscription and the device summary show the licence's seats with this computer's; on the
/// protection service's stand-in the licence stays free, with no seats bought.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class MySubscriptionTests : ProtectionServiceTest
{
    private readonly DryIocContainerExtension _container;
    private readonly IRegionManager _regions;

    public MySubscriptionTests()
    {
        // The plan title is compared with its English text, so the language is fixed before any
        // view model is made.
        TranslationService.LanguageCode = "en-US";
        _container = AppContainer.Create(_valreTec, _unsubscription);
        // Every telemetry call returns null, so nothing is sent.
        _container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        // The views are WPF controls; their view models stand in their place under the views' names.
        _container.Register(typeof(object), typeof(MySubscriptionViewModel), "MySubscriptionView");
        _container.Register(typeof(object), typeof(DeviceSummaryViewModel), "DeviceSummaryView");
        _container.Register(typeof(object), typeof(ActivateSubscriptionViewModel), "ActivateSubscriptionView");
        // Region navigation finds the registered view names through ContainerLocator, so it must
        // point at this container.
        ContainerLocator.SetContainerExtension(() => _container);
        _container.Resolve<ILicenseService>();
        _valreTec.Connect();
        _regions = _container.Resolve<IRegionManager>();
        foreach (var name in new[] { RegionNames.MainWindowContentRegion, RegionNames.MainWindowPrimaryModalRegion, RegionNames.MainWindowSecondaryModalRegion })
        {
            _regions.Regions.Add(new SingleActiveRegion { Name = name });
        }

        // No omniscan service is given, since these tests publish only modal and page events.
        _ = new MainWindowViewModel(_container.Resolve<IEventAggregator>(), _regions, null);
    }

    /// <summary>
    /// Returns the region's single active view, or null when none is active.
    /// </summary>
    private object Shown(string region) => _regions.Regions[region].ActiveViews.SingleOrDefault();

    /// <summary>
    /// The seat's licence state is the seat control's own enum, nested in a WPF control that doesn't load here.
    /// </summary>
    private static void AssertThisComputerAlone(SubscriptionSeatsViewModel seats)
    {
        // Only this computer is listed, by its machine name, and there are no volume seats.
        Assert.Equal(Environment.MachineName, seats.ComputerName);
        Assert.True(seats.Volume.IsEmpty());
    }

    [Fact]
    public void The_navigation_bar_shows_My_Subscription_with_the_licence_state_and_this_computers_seat()
    {
        // The argument is the button's name, passed as the command parameter.
        _container.Resolve<MainNavigationBarViewModel>().ShowMySubscriptionCommand.Execute("btnMySubscription");

        var page = Assert.IsType<MySubscriptionViewModel>(Shown(RegionNames.MainWindowContentRegion));
        // The free state gives a fixed title, with no description and no end date.
        Assert.Equal(SubscriptionCardState.Free, page.CardState);
        Assert.Equal("Always free with limited protection", page.PlanTitle);
        Assert.Null(page.PlanDescription);
        Assert.Null(page.EntitlementEndDate);
        AssertThisComputerAlone(page);

        // Activate opens its page in the secondary modal region and leaves My Subscription in the
        // content region.
        page.ActivateSubscriptionCommand.Execute("btnActivate");
        Assert.IsType<ActivateSubscriptionViewModel>(Shown(RegionNames.MainWindowSecondaryModalRegion));
    }

    [Fact]
    public void The_device_summary_modal_shows_the_seats_and_closes()
    {
        _container.Resolve<IEventAggregator>().GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.DeviceSummary);

        var summary = Assert.IsType<DeviceSummaryViewModel>(Shown(RegionNames.MainWindowPrimaryModalRegion));
        AssertThisComputerAlone(summary);

        // Closing must leave the primary modal region with no active view.
        summary.CloseCommand.Execute("btnClose");
        Assert.Null(Shown(RegionNames.MainWindowPrimaryModalRegion));
    }
}
