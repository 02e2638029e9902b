using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.NotificationFactories;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.Tray.Interfaces;
using PelvaZo.TrayNotifications.ViewModels;
using PelvaZo.ViewModels;
using PelvaZo.ViewModels.Tray;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The dashboard's VPN card and the VPN panel it opens, the tray window's actions and the scan
/// reminder's toast, on the services as App registers them and the protection service's stand-in
/// (an install that is never paid).
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class VPNCardAndTrayTests : ProtectionServiceTest
{
    private readonly DryIocContainerExtension _container;

    public VPNCardAndTrayTests()
    {
        _container = AppContainer.Create(_valreTec, _unsubscription);
    }

    [Fact]
    public void The_panel_the_card_opens_chooses_the_location_the_card_shows_and_a_free_install_is_refused_the_connection()
    {
        var card = _container.Resolve<ClassicVPNCardViewModel>();
        var vpnService = _container.Resolve<IVPNService>();
        var regions = _container.Resolve<IRegionManager>();
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowPrimaryModalRegion });
        // The view is a WPF control; its view model stands in its place under the view's name.
        _container.Register(typeof(object), typeof(VPNServerSelectionViewModel), "VPNServerSelectionView");
        ContainerLocator.SetContainerExtension(() => _container);
        _ = new MainWindowViewModel(_container.Resolve<IEventAggregator>(), regions, null);
        _valreTec.Connect();
        var states = new List<_VPNStatusCode>();
        vpnService.VpnStateChanged += (_, code) => states.Add(code);
        var modal = regions.Regions[RegionNames.MainWindowPrimaryModalRegion];

        card.OpenVpnPanelCommand.Execute();
        var panel = Assert.IsType<VPNServerSelectionViewModel>(Assert.Single(modal.ActiveViews));
        panel.NewExitServer = panel.Locations.Single(country => country.Name == "Germany").Cities.Single();
        panel.ConnectCommand.Execute();

        Assert.Empty(modal.ActiveViews);
        Assert.Equal(("de_fra", "Frankfurt, Germany"), (card.ServerRegionId, card.ServerLocation));
        Assert.Equal([_VPNStatusCode.VPNStatusCodeNotEntitled], states);
        Assert.False(card.IsActive);
        Assert.True(card.ConnectCommand.CanExecute());

        card.ConnectCommand.Execute();
        Assert.Equal(VpnState.Disconnected, card.VpnState);
        Assert.Equal(2, states.Count(code => code == _VPNStatusCode.VPNStatusCodeNotEntitled));

        // A pause is a tunnel the card can end.
        vpnService.PauseVPN(VPNPauseType.Pause15Mins);
        Assert.True(card.IsPaused && card.DisconnectCommand.CanExecute());
        card.DisconnectCommand.Execute();
        Assert.Equal(VpnState.Disconnected, card.VpnState);
        Assert.False(card.DisconnectCommand.CanExecute());
    }

    /// <summary>
    /// IApplicationProxy names a WPF type (System.Windows.Point), so no proxy loads here: the tray's
    /// actions are given none, and its quit is followed up to the confirmation.
    /// </summary>
    [Fact]
    public void The_tray_asks_before_quitting_and_a_free_install_cannot_switch_a_premium_layer_on()
    {
        var rtpService = _container.Resolve<IRTPService>();
        var tray = new ModernTrayActionsViewModel(null, _container.Resolve<IVPNService>(), rtpService, _container.Resolve<IMWACService>(),
            _container.Resolve<IARWService>(), _container.Resolve<IAEService>(), _container.Resolve<ILicenseService>(),
            _container.Resolve<ICustomizationService>(), _container.Resolve<ITamperProtectionService>(), _container.Resolve<IAmplitudeService>());
        _valreTec.Connect();
        tray.OnNavigatedTo(null);
        var changed = new List<string>();
        tray.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        tray.QuitCommand.Execute();
        Assert.True(tray.IsQuitConfirmationOpen);
        tray.CancelQuitCommand.Execute();
        Assert.False(tray.IsQuitConfirmationOpen);

        Assert.True(tray.ShowProtectionLayers);
        tray.MalwareProtection = true;
        Assert.Equal(_RTPStatus.RTP_FINISHED_ENABLED_PRODUCT_FAILURE, rtpService.Status);
        Assert.False(tray.MalwareProtection);
        Assert.Contains(string.Empty, changed);

        // The window's closing hands no context; afterwards the layers' changes no longer reach it.
        tray.OnNavigatedFrom(null);
        changed.Clear();
        tray.MalwareProtection = true;
        Assert.Empty(changed);
        Assert.False(tray.CanPauseVpn);
    }

    [Fact]
    public void The_scan_reminders_toast_has_its_own_view_whose_close_reminds_again_after_the_interval()
    {
        var closed = new List<string>();
        _container.RegisterInstance(Fake.Of<ICustomTrayNotificationService>((method, args) =>
        {
            // The tray host is a WPF window; only what the toast tells it is kept.
            if (method.Name == nameof(ICustomTrayNotificationService.CloseCurrentNotification))
            {
                closed.Add((string)args[0]);
            }
            return null;
        }));
        // The theme service follows Windows' theme through Microsoft.Win32.SystemEvents, which does not load here.
        _container.RegisterInstance(Fake.Of<IThemeService>((_, _) => null));
        var settings = _container.Resolve<ICymeTro>();
        _valreTec.Connect();
        var toast = _container.Resolve<CustomTrayNotificationsFactory>().Create(new ScanReminderNotification("ScanReminderNotification"));
        Assert.Equal(CustomTrayNotificationsFactory.SCAN_REMINDER_VIEW, toast.ViewName);
        var reminder = _container.Resolve<ScanReminderNotificationViewModel>();
        settings.AddOrUpdate<ScanSettings>(s => (s.ScanReminderInterval, s.NextScanReminderTimeUtc) = (7, DateTime.UtcNow));

        reminder.CloseCommand.Execute();

        Assert.Equal(["close_clicked"], closed);
        Assert.InRange(settings.GetModel<ScanSettings>().NextScanReminderTimeUtc, DateTime.UtcNow.AddDays(7).AddMinutes(-1), DateTime.UtcNow.AddDays(7));
        Assert.True(settings.GetModel<ScanSettings>().ScanReminder);

        reminder.DontShowAgainCommand.Execute("buttonDontShowAgain");
        Assert.False(settings.GetModel<ScanSettings>().ScanReminder);
    }
}
