using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Data.Extensions;
using PelvaZo.Tests.Data;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using PelvaZo.ViewModels.Notifications;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The notification center as the header's Notifications opens it, and the what's new item that the
/// what's new history's See More opens, on the services as the program connects them; the what's new
/// feed is the back-end stand-in's.
/// </summary>
[Collection("Database")]
public sealed class NotificationCenterTests : ProtectionServiceTest
{
    private readonly DryIocContainerExtension _container;
    private readonly IRegionManager _regions;

    public NotificationCenterTests(DatabaseFolder folder)
    {
        // DatabaseFolder comes from the Database collection and is shared with that collection's
        // other tests, so it is reset before this test's database is created in it.
        folder.Reset();
        _container = AppContainer.Create(_valreTec, _unsubscription);
        // Telemetry is dropped: the handler returns null, so each call gives its return type's
        // default.
        _container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        _container.EnsureDatabaseCreated();
        _container.RegisterInstance<IHttpClientProvider>(new WhatsNewApiTests.Site
        {
            [_container.Resolve<IEnvironmentService>().WhatsNewBaseUrl] = File.ReadAllText(Path.Combine(IdentityPageTests.StandInFolder, "www", "whats-new.json"))
        });
        // The views are WPF controls; their view models stand in their place under the views' names.
        foreach (var viewModel in new[] { typeof(NotificationCenterViewModel), typeof(NotificationsViewModel), typeof(WhatsNewHistoryViewModel), typeof(WhatsNewViewModel) })
        {
            // For example, NotificationCenterViewModel is registered under the name
            // NotificationCenterView, the name region navigation asks the container for.
            _container.Register(typeof(object), viewModel, viewModel.Name.Replace("ViewModel", "View"));
        }

        // Set before any navigation, so views that region navigation resolves through
        // ContainerLocator come from this test's container.
        ContainerLocator.SetContainerExtension(() => _container);
        _ = DetectionHistoryTests.OnUiThread(_container.Resolve<INavigationService>);
        // The services the program starts before it connects.
        _ = (_container.Resolve<IWhatsNewContentService>(), _container.Resolve<INotificationsManager>());
        // Connected only after the two services above exist.
        _valreTec.Connect();
        _regions = _container.Resolve<IRegionManager>();
        // Only the regions these tests navigate are added; a SingleActiveRegion keeps at most one
        // active view, which Active relies on.
        foreach (var name in new[] { RegionNames.MainWindowPrimaryModalRegion, RegionNames.MainWindowTertiaryModalRegion, "NotificationCenterRegion" })
        {
            _regions.Regions.Add(new SingleActiveRegion { Name = name });
        }

        // Resolved only for its effects and dropped; it comes after the regions exist, since the
        // tests then expect views in them.
        _ = _container.Resolve<MainWindowViewModel>();
    }

    /// <summary>
    /// SingleOrDefault gives null when the region shows nothing, which the close assertions check,
    /// and throws if two views were active.
    /// </summary>
    private object Active(string region) => _regions.Regions[region].ActiveViews.SingleOrDefault();

    [Fact]
    public void The_notification_center_opens_on_its_notices_and_its_second_tab_shows_the_whats_new_history()
    {
        _container.Resolve<IEventAggregator>().GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.NotificationCenter);
        var center = Assert.IsType<NotificationCenterViewModel>(Active(RegionNames.MainWindowPrimaryModalRegion));
        // The notices tab is shown; its list follows the notices on the UI dispatcher, which doesn't load here.
        Assert.IsType<NotificationsViewModel>(Active("NotificationCenterRegion"));

        // Index 1 is the second tab; setting the index alone navigates the region to the history.
        center.SelectedTabIndex = 1;
        Assert.IsType<WhatsNewHistoryViewModel>(Active("NotificationCenterRegion"));

        // Closed and opened again, it shows its notices.
        center.CloseNotificationsCenterCommand.Execute("btnCloseNotificationsCenter");
        Assert.Null(Active("NotificationCenterRegion"));
        _container.Resolve<IEventAggregator>().GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.NotificationCenter);
        Assert.IsType<NotificationsViewModel>(Active("NotificationCenterRegion"));
    }

    [Fact]
    public void A_subscriber_that_ends_its_subscription_when_told_leaves_the_others_told()
    {
        var notifications = _container.Resolve<INotificationsManager>();
        var told = new List<string>();
        // Declared as null first so the handler can refer to its own subscription; it is assigned
        // before any notification is added, so the handler never reads null.
        IDisposable once = null;
        once = notifications.Subscribe<IRawNotification>(ItemChangeType.Added, _ =>
        {
            told.Add("once");
            // The subscription is disposed from inside its own call, while notifying is still
            // under way.
            once.Dispose();
        }, notification => notification);
        notifications.Subscribe<IRawNotification>(ItemChangeType.Added, _ => told.Add("every"), notification => notification);

        // The first add reaches both subscribers in subscription order; the second reaches only
        // the one still subscribed.
        notifications.Add(new ScanNotification("ScanNotification"));
        notifications.Add(new ScanNotification("ScanNotification"));

        Assert.Equal(["once", "every", "every"], told);
    }

    [Fact]
    public async Task See_more_shows_the_whats_new_item_whose_button_opens_its_link()
    {
        // A fresh install, no language picked: App configures the service after connecting, then fetches the feed.
        _container.Resolve<IWhatsNewContentService>().Configure();
        await _container.Resolve<IWhatsNewContentService>().GetUpdatedWhatsNewContentAsync();
        var history = _container.Resolve<WhatsNewHistoryViewModel>();
        // A NavigationContext with no service and no URI is enough here; afterwards WhatsNewItems
        // must hold exactly one item, the feed's.
        history.OnNavigatedTo(new NavigationContext(null, null));

        history.SeeMoreCommand.Execute(Assert.Single(history.WhatsNewItems));
        var whatsNew = Assert.IsType<WhatsNewViewModel>(Active(RegionNames.MainWindowTertiaryModalRegion));
        Assert.Equal(("What's new in this version", "New", "Learn more"), (whatsNew.Item.Headline, whatsNew.Item.SectionHeader, whatsNew.Item.CtaButtonText));
        Assert.Equal(["Ask ScamGuard about a message you received.", "Scan an e-mail address for data breaches."], whatsNew.Item.BulletPoints.Select(point => point.BulletPointText));
        // Browser.Opened runs the command with its own xdg-open first on the PATH and returns the
        // address that command was handed.
        Assert.Equal(new Uri("https://www.draberia.com/whats-new"), Browser.Opened(whatsNew.CallToActionCommand.Execute));

        whatsNew.CloseCommand.Execute();
        Assert.Null(Active(RegionNames.MainWindowTertiaryModalRegion));
    }
}
