/*
 * Backs the tray window: each action logs a tray-menu click as an analytics event and then calls
 * the application proxy, the VPN service or a protection layer's service. The layer switches read
 * their state from the services and change it by starting or stopping the service, subject to the
 * tamper lock. The quit action only opens a confirmation; ConfirmQuitCommand is what quits. While
 * the window is shown, every service event that changes what the menu shows calls Refresh, which
 * re-reads all properties and the pause command's availability.
 */
using System;
using System.Linq;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Enums;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels.Tray;

/// <summary>
/// The tray window's actions: open or hide the main window, quit the program once confirmed, switch
/// the four protection layers and connect, disconnect or pause the VPN. It follows the services while
/// the window shows it; the window's closing calls OnNavigatedFrom with no context.
/// </summary>
public class ModernTrayActionsViewModel : BindableBase, INavigationAware
{
    private readonly IApplicationProxy _applicationProxy;
    private readonly IVPNService _vpnService;
    private readonly IRTPService _rtpService;
    private readonly IMWACService _mwacService;
    private readonly IARWService _arwService;
    private readonly IAEService _aeService;
    private readonly ILicenseService _licenseService;
    private readonly ICustomizationService _customizationService;
    private readonly ITamperProtectionService _tamperProtectionService;
    private readonly IAmplitudeService _amplitudeService;
    /// <summary>
    /// Set by QuitCommand and cleared by CancelQuitCommand; the view shows the confirmation while
    /// it is true.
    /// </summary>
    private bool _isQuitConfirmationOpen;

    public ModernTrayActionsViewModel(
        IApplicationProxy applicationProxy,
        IVPNService vpnService,
        IRTPService rtpService,
        IMWACService mwacService,
        IARWService arwService,
        IAEService aeService,
        ILicenseService licenseService,
        ICustomizationService customizationService,
        ITamperProtectionService tamperProtectionService,
        IAmplitudeService amplitudeService)
    {
        _applicationProxy = applicationProxy;
        _vpnService = vpnService;
        _rtpService = rtpService;
        _mwacService = mwacService;
        _arwService = arwService;
        _aeService = aeService;
        _licenseService = licenseService;
        _customizationService = customizationService;
        _tamperProtectionService = tamperProtectionService;
        _amplitudeService = amplitudeService;

        // Every command except CancelQuit goes through Clicked, which logs the click under the
        // given name before acting.
        OpenCommand = new DelegateCommand(() => Clicked("Open", () => _applicationProxy.Open(OpenReason.OpenedByTray)));
        HideCommand = new DelegateCommand(() => Clicked("Hide", () => _applicationProxy.Close(CloseReason.ClosedByTray)));
        QuitCommand = new DelegateCommand(() => Clicked("Quit", () => IsQuitConfirmationOpen = true));
        CancelQuitCommand = new DelegateCommand(() => IsQuitConfirmationOpen = false);
        ConfirmQuitCommand = new DelegateCommand(() => Clicked("QuitConfirmed", () => _applicationProxy.Quit(ExitCodes.TrayExitConfirmed)));
        // IsVpnActive is read when the command runs, not when it is built, so the same command
        // connects or disconnects depending on the current state.
        ToggleVpnCommand = new DelegateCommand(() => Clicked("VPN", IsVpnActive ? _vpnService.Disconnect : _vpnService.Connect));
        // A null pause type falls back to Pause15Mins; CanPauseVpn decides whether the command may
        // run, and Refresh makes the command ask again.
        PauseVpnCommand = new DelegateCommand<VPNPauseType?>(
            pauseType => Clicked("PauseVPN", () => _vpnService.PauseVPN(pauseType ?? VPNPauseType.Pause15Mins)), _ => CanPauseVpn);
    }

    public DelegateCommand OpenCommand { get; }
    public DelegateCommand HideCommand { get; }
    public DelegateCommand QuitCommand { get; }
    public DelegateCommand CancelQuitCommand { get; }
    public DelegateCommand ConfirmQuitCommand { get; }
    public DelegateCommand ToggleVpnCommand { get; }
    public DelegateCommand<VPNPauseType?> PauseVpnCommand { get; }

    public bool IsQuitConfirmationOpen
    {
        get => _isQuitConfirmationOpen;
        private set => SetProperty(ref _isQuitConfirmationOpen, value);
    }

    /// <summary>
    /// What quitting stops: real-time protection and updates with premium, the advisor's monitoring without it.
    /// </summary>
    public string QuitDescription => TranslationService.GetValue(IsUserLicensed ? "QuitTooltipDescriptionLicensed" : "QuitTooltipDescriptionFree");

    public bool IsUserLicensed => _licenseService.HasPremiumFeatures;

    /// <summary>
    /// OnlyShowActionsAndHelp in the context-menu customizations hides all four layers.
    /// </summary>
    public bool ShowProtectionLayers => !Customizations(CustomizableModule.TrayIconContextMenu).Contains(CustomizationType.OnlyShowActionsAndHelp);

    /// <summary>
    /// The exploit layer is hidden either together with all the layers or by its own tray-menu
    /// customization.
    /// </summary>
    public bool ShowExploitProtection => ShowProtectionLayers && !Customizations(CustomizableModule.TrayMenu).Contains(CustomizationType.HideAEFromTrayMenu);

    public bool ShowVpn => !Customizations(CustomizableModule.TrayMenu).Contains(CustomizationType.HideVpnFromTray);

    // The layers read off while unlicensed and switch as the protection settings page does.
    public bool WebProtection
    {
        get => IsUserLicensed && _mwacService.IsProtectionEnabled;
        // The status is taken at the moment the switch is set, and Switch then decides whether to
        // start, stop or do nothing.
        set => Switch(TrayMenuItem.WebProtection, value, Status(_mwacService.ProtectionState == _MwacState.MwacState_Enabled, _mwacService.ProtectionStatus,
            _MwacStatus.MwacStatus_Running, _MwacStatus.MwacStatus_Stopped), _mwacService.StartProtection, _mwacService.StopProtection);
    }

    public bool MalwareProtection
    {
        get => IsUserLicensed && _rtpService.IsProtectionEnabled;
        set => Switch(TrayMenuItem.MalwareProtection, value, Status(_rtpService.State == _RTPState.RTPState_Enabled, _rtpService.Status,
            _RTPStatus.RTPStatus_Running, _RTPStatus.RTPStatus_Stopped), _rtpService.StartProtection, _rtpService.StopProtection);
    }

    public bool RansomwareProtection
    {
        get => IsUserLicensed && _arwService.IsProtectionEnabled;
        set => Switch(TrayMenuItem.RansomwareProtection, value, Status(_arwService.ProtectionState == _ArwState.ArwState_Enabled, _arwService.ProtectionStatus,
            _ArwStatus.ArwStatus_Running, _ArwStatus.ArwStatus_Stopped), _arwService.StartProtection, _arwService.StopProtection);
    }

    public bool ExploitProtection
    {
        get => IsUserLicensed && _aeService.IsProtectionEnabled;
        set => Switch(TrayMenuItem.ExploitProtection, value, Status(_aeService.ProtectionState == _AeState.AeState_Enabled, _aeService.ProtectionStatus,
            _AeStatus.AeStatus_Running, _AeStatus.AeStatus_Stopped), _aeService.StartProtection, _aeService.StopProtection);
    }

    public VpnState VpnState => _vpnService.VpnState;

    /// <summary>
    /// Paused and Rerouting count as active, so the toggle disconnects in those states too.
    /// </summary>
    public bool IsVpnActive => VpnState is VpnState.Connected or VpnState.Connecting or VpnState.Paused or VpnState.Rerouting;

    /// <summary>
    /// Connecting and Disconnecting show their progress texts; otherwise the text follows
    /// IsVpnActive, so Paused gives DisconnectVPN.
    /// </summary>
    public string VpnButtonText => TranslationService.GetValue(VpnState switch
    {
        VpnState.Connecting => "ConnectingVPN",
        VpnState.Disconnecting => "DisconnectingVPN",
        _ => IsVpnActive ? "DisconnectVPN" : "ConnectVPN",
    });

    /// <summary>
    /// A connected VPN may be paused unless the kill switch would block the connection meanwhile.
    /// </summary>
    public bool CanPauseVpn => VpnState == VpnState.Connected && !_vpnService.KillSwitchEnabled;

    /// <summary>
    /// The kill switch reason takes precedence over the disconnected one; when pausing is possible
    /// the text is empty.
    /// </summary>
    public string PauseUnavailableText => _vpnService.KillSwitchEnabled ? TranslationService.GetValue("PauseUnavailableKillswitch")
        : VpnState != VpnState.Connected ? TranslationService.GetValue("PauseUnavailableDisconnected")
        : string.Empty;

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Logged each time the tray window shows this view model.
        _amplitudeService.AddEvent(AmplitudeEventNames.OpenTrayMenu);
        _vpnService.VpnStateChanged += OnVpnStateChanged;
        _vpnService.KillSwitchEnabledChanged += OnChanged;
        _rtpService.ProtectionStateChanged += OnChanged;
        _rtpService.ProtectionStatusChanged += OnChanged;
        _mwacService.ProtectionStateChanged += OnChanged;
        _mwacService.ProtectionStatusChanged += OnChanged;
        _arwService.ProtectionStateChanged += OnChanged;
        _arwService.ProtectionStatusChanged += OnChanged;
        _aeService.ProtectionStateChanged += OnChanged;
        _aeService.ProtectionStatusChanged += OnChanged;
        _licenseService.LicenseStatePremiumChanged += OnChanged;
        // Refresh brings the view up to date with any states that changed while nothing was
        // subscribed.
        Refresh();
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        // Removes exactly the handlers added in OnNavigatedTo; a handler left attached would keep
        // the services refreshing this view model after the window closes.
        _vpnService.VpnStateChanged -= OnVpnStateChanged;
        _vpnService.KillSwitchEnabledChanged -= OnChanged;
        _rtpService.ProtectionStateChanged -= OnChanged;
        _rtpService.ProtectionStatusChanged -= OnChanged;
        _mwacService.ProtectionStateChanged -= OnChanged;
        _mwacService.ProtectionStatusChanged -= OnChanged;
        _arwService.ProtectionStateChanged -= OnChanged;
        _arwService.ProtectionStatusChanged -= OnChanged;
        _aeService.ProtectionStateChanged -= OnChanged;
        _aeService.ProtectionStatusChanged -= OnChanged;
        _licenseService.LicenseStatePremiumChanged -= OnChanged;
    }

    private IReadOnlyList<CustomizationType> Customizations(CustomizableModule module) => _customizationService.GetCustomizations(module);

    /// <summary>
    /// A layer whose state is not enabled counts as stopped, whatever status it reports.
    /// </summary>
    private static (bool Running, bool Stopped) Status<TStatus>(bool enabled, TStatus status, TStatus running, TStatus stopped) where TStatus : struct, Enum =>
        enabled ? (status.Equals(running), status.Equals(stopped)) : (false, true);

    /// <summary>
    /// The tamper lock may refuse the change; a layer is only stopped while it runs and started while it is stopped.
    /// </summary>
    private void Switch(TrayMenuItem item, bool on, (bool Running, bool Stopped) status, Action start, Action stop) => Clicked(item.ToString(), () =>
    {
        // Checked when the click runs, after Clicked has already logged it, so a locked change is
        // still logged but changes nothing.
        if (_tamperProtectionService.IsProtectionLocked(true))
        {
            return;
        }

        // Switching off a running layer stops it, and switching on a stopped one starts it. Any
        // other pairing does nothing, such as switching off a layer whose status is neither
        // running nor stopped. The setters raise no change themselves; the view catches up when
        // the service's events reach Refresh.
        if (!on && status.Running)
        {
            stop();
        }
        else if (on && status.Stopped)
        {
            start();
        }
    });

    private void Clicked(string item, Action action)
    {
        // The click is logged before the action, so a click whose action throws is still recorded.
        _amplitudeService.AddEvent(AmplitudeEventNames.ClickedTrayMenu, new AmplitudeEventProperties { Source = item });
        action();
    }

    /// <summary>
    /// The state and status code are ignored; every change re-reads the whole menu.
    /// </summary>
    private void OnVpnStateChanged(VpnState state, _VPNStatusCode statusCode) => Refresh();

    /// <summary>
    /// Generic so that one handler fits each event's argument type; the argument itself is ignored.
    /// </summary>
    private void OnChanged<T>(T _) => Refresh();

    private void Refresh()
    {
        // An empty property name tells WPF bindings that every property changed, so all the
        // getters are read again.
        RaisePropertyChanged(string.Empty);
        // The command's availability depends on CanPauseVpn, and the command is not notified of
        // property changes on its own.
        PauseVpnCommand.RaiseCanExecuteChanged();
    }
}
