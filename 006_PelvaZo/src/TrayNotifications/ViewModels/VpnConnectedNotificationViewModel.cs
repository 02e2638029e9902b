/*
 * Backs the tray notification shown once the VPN is connected, displaying the city of the
 * currently selected exit server. OnNotify subscribes SetLocation to the VPN service's
 * region-change event and then calls it once with the current selection, so Location is right at
 * once and follows later changes. Auto dismissal, close and OK each remove that subscription, so
 * one of them must run to detach the handler from the service.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto.VPN;
using PelvaZo.Services.Extensions;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Prism.Commands;
using Prism.Common;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Core;

namespace PelvaZo.TrayNotifications.ViewModels;

public class VpnConnectedNotificationViewModel : BindableBase, INotificationAware
{
    private readonly ICustomTrayNotificationService _customTrayNotificationService;
    private readonly IVPNService _vpnService;
    private readonly ILogger _logger;

    private DelegateCommand? _closeCommand;
    private DelegateCommand? _autoDismissedCommand;
    /// <summary>
    /// Unlike the other commands, this one takes a string parameter, which is passed on to the tray
    /// service as the clicked button's name.
    /// </summary>
    private DelegateCommand<string>? _okButtonClickedCommand;

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);
    public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ??= new DelegateCommand(AutoDismissed);
    public DelegateCommand<string> OkButtonClickedCommand => _okButtonClickedCommand ??= new DelegateCommand<string>(OkButtonClicked);

    private CityModel? _location;
    private bool _closedByUserInteraction;
    public bool ClosedByUserInteraction { get => _closedByUserInteraction; private set => SetProperty(ref _closedByUserInteraction, value); }

    public CityModel? Location
    {
        get => _location;
        set => SetProperty(ref _location, value);
    }

    public VpnConnectedNotificationViewModel(
        ICustomTrayNotificationService customTrayNotificationService,
        ILoggerFactory loggerFactory,
        IVPNService vpnService)
    {
        _customTrayNotificationService = customTrayNotificationService;
        _logger = loggerFactory.CreateLogger<VpnConnectedNotificationViewModel>();
        _vpnService = vpnService;
    }

    public void OnNotify(NavigationParameters parameters)
    {
        // Each call to OnNotify adds another subscription, and each closing handler removes one.
        _vpnService.SelectedServerRegionChanged += SetLocation;

        // to set initial value
        _vpnService.GetSelectedRegion(out var exitServer, out var entryServer);
        SetLocation(exitServer, entryServer);
    }

    /// <summary>
    /// Only the exit server is used; entryServer is ignored. The city is looked up in the service's
    /// region list, and Location is nullable, so the view must handle null.
    /// </summary>
    private void SetLocation(string exitServer, string entryServer)
    {
        Location = _vpnService.ServerRegionList.GetCityLocation(exitServer);
    }

    private void AutoDismissed()
    {
        _logger.Info("VPN Connected Notification auto dismissed.");
        // Auto dismissal removes the handler without calling the tray service or setting
        // ClosedByUserInteraction.
        _vpnService.SelectedServerRegionChanged -= SetLocation;
    }

    private void CloseClicked()
    {
        ClosedByUserInteraction = true;
        _customTrayNotificationService.CloseCurrentNotification(notificationResult: "close_clicked", buttonClicked: string.Empty);
        _vpnService.SelectedServerRegionChanged -= SetLocation;
    }

    private void OkButtonClicked(string automationId)
    {
        ClosedByUserInteraction = true;
        // The automation id received from the command is reported as the clicked button.
        _customTrayNotificationService.CloseCurrentNotification(notificationResult: "cta1_clicked", buttonClicked: automationId);
        _vpnService.SelectedServerRegionChanged -= SetLocation;
    }
}
