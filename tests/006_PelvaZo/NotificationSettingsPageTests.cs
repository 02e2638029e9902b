using PelvaZo.Data.Extensions;
using PelvaZo.Models.NotificationModels;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Data;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Ioc;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The notification settings page on the store as the start configures it. Runs with the database tests, on a
/// protection service of its own.
/// </summary>
[Collection("Database")]
public sealed class NotificationSettingsPageTests : ProtectionServiceTest
{
    public NotificationSettingsPageTests(DatabaseFolder folder) => folder.Reset();

    [Fact]
    public void The_page_opens_on_the_stored_scan_new_downloads_state_and_a_new_interval_keeps_it_on()
    {
        // App sets the display language at its start; the page's lists are its texts.
        TranslationService.LanguageCode = "en-US";
        var container = AppContainer.Create(_valreTec, _unsubscription);
        // The theme service follows Windows' theme through Microsoft.Win32.SystemEvents, which does not load here.
        container.RegisterInstance(Fake.Of<IThemeService>((_, _) => null));
        container.EnsureDatabaseCreated();
        _valreTec.Connect();
        var store = container.Resolve<INotificationsSettingsService>();
        // As at the start: a free user's reminder is on, weekly; the notifier keeps what the page publishes.
        store.Configure();
        container.Resolve<ScanNewDownloadsNotifier>();

        var page = container.Resolve<NotificationSettingsViewModel>();
        page.OnNavigatedTo(new NavigationContext(null, null));
        Assert.True(page.EnableScanNewDownloads);
        Assert.Equal(TimeSpan.FromDays(7), page.SelectedScanNewDownloadsOption.Item2);

        page.SelectedScanNewDownloadsOption = page.ScanNewDownloadsOptions.Single(option => option.Item2 == TimeSpan.FromDays(1));
        page.ScanNewDownloadsOptionChangedCommand.Execute();

        var stored = store.GetSettings(NotificationType.ScanNewDownloads);
        Assert.True(stored.Enabled);
        Assert.Equal(TimeSpan.FromDays(1), stored.Interval);
    }

    [Fact]
    public void The_page_follows_the_game_mode_list_while_shown_and_stops_once_left_for_another_page()
    {
        TranslationService.LanguageCode = "en-US";
        var container = AppContainer.Create(_valreTec, _unsubscription);
        container.RegisterInstance(Fake.Of<IThemeService>((_, _) => null));
        container.EnsureDatabaseCreated();
        // Made before the connection, as at the program's start, so it follows the service once connected.
        var rtp = container.Resolve<IRTPService>();
        _valreTec.Connect();
        container.Resolve<INotificationsSettingsService>().Configure();
        var regions = container.Resolve<IRegionManager>();
        regions.Regions.Add(new SingleActiveRegion { Name = "SettingsRegion" });
        container.Register(typeof(object), typeof(NotificationSettingsViewModel), "NotificationSettingsView");
        container.Register(typeof(object), typeof(VPNSettingsViewModel), "VPNSettingsView");
        ContainerLocator.SetContainerExtension(() => container);
        var settings = container.Resolve<SettingsViewModel>();
        settings.NotificationPageCommand.Execute();
        var page = Assert.IsType<NotificationSettingsViewModel>(Assert.Single(regions.Regions["SettingsRegion"].ActiveViews));
        var changed = new List<string>();
        page.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        rtp.AddGameModeApp("Game", "game.exe");
        Assert.Equal(["PlayModeCount"], changed);
        settings.VPNPageCommand.Execute();
        rtp.AddGameModeApp("Tool", "tool.exe");

        Assert.Single(changed);
    }
}
