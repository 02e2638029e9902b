using System;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services.Dto.VPN;
using PelvaZo.Services.Extensions;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

/// <summary>
/// The dashboard's VPN card: the connection's state, the server location, the free plan's data and
/// a connect or disconnect button; a click on the card opens the VPN panel. Like the other cards it
/// follows the services from its construction, and the dashboard keeps it.
/// </summary>
public class ClassicVPNCardViewModel : BindableBase, INavigationAware
{
    private readonly IVPNService _vpnService;
    private readonly ILicenseService _licenseService;
    private readonly IEventAggregator _eventAggregator;
    private readonly IAmplitudeService _amplitudeService;

    public ClassicVPNCardViewModel(IVPNService vpnService, ILicenseService licenseService, IEventAggregator eventAggregator, IAmplitudeService amplitudeService)
    {
        _vpnService = vpnService;
        _licenseService = licenseService;
        _eventAggregator = eventAggregator;
        _amplitudeService = amplitudeService;

        // Every value of the card is read from the services, so a change raises them all.
        _vpnService.VpnStateChanged += (_, _) => Refresh();
        _vpnService.SelectedServerRegionChanged += (_, _) => Refresh();
        _vpnService.FreeBandwidthDataChanged += _ => Refresh();
        _vpnService.PauseSecondElapsed += _ => Refresh();
        _vpnService.AutoConnectChanged += _ => Refresh();
        _licenseService.HasVPNFeaturesChanged += _ => Refresh();
        _licenseService.FreeVpnStatusChanged += _ => Refresh();

        ConnectCommand = new DelegateCommand(_vpnService.Connect, () => !IsActive);
        DisconnectCommand = new DelegateCommand(_vpnService.Disconnect, () => IsActive);
        OpenVpnPanelCommand = new DelegateCommand(() => _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.VPNPanel));
    }

    public DelegateCommand ConnectCommand { get; }

    public DelegateCommand DisconnectCommand { get; }

    public DelegateCommand OpenVpnPanelCommand { get; }

    public VpnState VpnState => _vpnService.VpnState;

    /// <summary>
    /// A tunnel that is up, being made, paused or rerouted can be disconnected; any other can be connected.
    /// </summary>
    public bool IsActive => VpnState is VpnState.Connected or VpnState.Connecting or VpnState.Paused or VpnState.Rerouting;

    // The seven flags ConnectionStatusMultiConverter reads, in its order.
    public bool IsDisconnecting => VpnState == VpnState.Disconnecting;
    public bool IsConnecting => VpnState == VpnState.Connecting;
    public bool IsPrivate => VpnState == VpnState.Connected;
    public bool IsBlockedByKillSwitch => VpnState == VpnState.BlockedByKillSwitch;
    public bool IsAutoConnect => _vpnService.AutoConnect;
    public bool IsPaused => VpnState == VpnState.Paused;
    public bool IsRerouting => VpnState == VpnState.Rerouting;

    public string PauseTimeRemaining => TimeSpan.FromSeconds(_vpnService.PauseSecondsRemaining).ToString();

    /// <summary>
    /// The exit server's region id ("se_sto"), which FlagConverter turns into its country's flag.
    /// </summary>
    public string ServerRegionId
    {
        get
        {
            _vpnService.GetSelectedRegion(out string exitServer, out _);
            return exitServer;
        }
    }

    public string ServerLocation => _vpnService.ServerRegionList.GetCityLocation(ServerRegionId) is { } city ? $"{city.Name}, {city.CountryName}" : string.Empty;

    /// <summary>
    /// The free plan's data shows while the VPN is used free of charge.
    /// </summary>
    public bool IsFreeVpn => !_licenseService.HasVPNFeatures && _licenseService.FreeVpnStatus == FreeVpnStatus.Available;

    public FreeVpnDataState FreeVpnDataState => _vpnService.FreeBandwidthData switch
    {
        { BytesQuotaLimit: 0 } => FreeVpnDataState.Unavailable,
        var data when UsedBytes(data) >= data.BytesQuotaLimit => FreeVpnDataState.MaxedOut,
        _ => FreeVpnDataState.Available,
    };

    public double FreeDataUsedPercent => _vpnService.FreeBandwidthData is { BytesQuotaLimit: > 0 } data
        ? Math.Min(100, UsedBytes(data) * 100.0 / data.BytesQuotaLimit)
        : 0;

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent(AmplitudeEventNames.ShowVpnCard);
        Refresh();
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    private static ulong UsedBytes(FreeBandwidthData data) => data.BytesUsedCloud + data.BytesPendingLocal;

    private void Refresh()
    {
        RaisePropertyChanged(string.Empty);
        ConnectCommand.RaiseCanExecuteChanged();
        DisconnectCommand.RaiseCanExecuteChanged();
    }
}
