using System;
using System.Collections.Generic;
using System.Linq;
using Draberia.Protection.Interop;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

/// <summary>
/// The VPN settings page: auto launch, auto connect, trusted local devices, the kill switch, the
/// tunnel driver, the alternate DNS server and the connection rules, read from and written to the
/// VPN service; the page follows the service's change events. Turning the kill switch on also turns
/// on auto launch and auto connect, and choosing WireGuardNT gives up the bypass rules; both ask first.
/// </summary>
public class VPNSettingsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime, IDestructible
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IVPNService _vpnService;
    private readonly IPoliciesService _policiesService;
    private readonly IDialogService _dialogService;
    private readonly ICustomizationService _customizationService;
    private DelegateCommand _alternateDnsCommand;
    private DelegateCommand _requireRulesCommand;
    private DelegateCommand _bypassRulesCommand;

    public VPNSettingsViewModel(IEventAggregator eventAggregator, IVPNService vpnService, IPoliciesService policiesService,
        IDialogService dialogService, ICustomizationService customizationService)
    {
        _eventAggregator = eventAggregator;
        _vpnService = vpnService;
        _policiesService = policiesService;
        _dialogService = dialogService;
        _customizationService = customizationService;

        // These handlers are removed in Destroy, when the page leaves its region (KeepAlive is
        // false, so each visit makes a new view model).
        _policiesService.AutoStartServiceChanged += OnAutoStartServiceChanged;
        _vpnService.AutoConnectChanged += OnAutoConnectChanged;
        _vpnService.AutoConnectInsecureNetworksChanged += OnAutoConnectInsecureNetworksChanged;
        _vpnService.AllowLocalTrafficChanged += OnAllowLocalTrafficChanged;
        _vpnService.KillSwitchEnabledChanged += OnKillSwitchEnabledChanged;
        _vpnService.VPNDriverTypeChanged += OnVPNDriverTypeChanged;
        _vpnService.DNSServerOverrideChanged += OnDNSServerOverrideChanged;
        _vpnService.ConnectionRulesListChanged += OnConnectionRulesListChanged;
    }

    public bool KeepAlive => false;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    public void Destroy()
    {
        _policiesService.AutoStartServiceChanged -= OnAutoStartServiceChanged;
        _vpnService.AutoConnectChanged -= OnAutoConnectChanged;
        _vpnService.AutoConnectInsecureNetworksChanged -= OnAutoConnectInsecureNetworksChanged;
        _vpnService.AllowLocalTrafficChanged -= OnAllowLocalTrafficChanged;
        _vpnService.KillSwitchEnabledChanged -= OnKillSwitchEnabledChanged;
        _vpnService.VPNDriverTypeChanged -= OnVPNDriverTypeChanged;
        _vpnService.DNSServerOverrideChanged -= OnDNSServerOverrideChanged;
        _vpnService.ConnectionRulesListChanged -= OnConnectionRulesListChanged;
    }

    /// <summary>
    /// Auto launch is the service's start with the computer; as on the general settings page, turning
    /// it off while the kill switch is on asks first.
    /// </summary>
    public bool AutoLaunch
    {
        get => _policiesService.AutoStartService;
        set
        {
            if (value || !_vpnService.KillSwitchEnabled || Confirm("SettingConflict", "SettingConfirmationMessage", "dialogAutoLaunchConfirmation"))
            {
                _policiesService.AutoStartService = value;
            }

            RaisePropertyChanged();
        }
    }

    public bool AutoConnect
    {
        get => _vpnService.AutoConnect;
        set => _vpnService.AutoConnect = value;
    }

    public bool AutoConnectInsecureNetworks
    {
        get => _vpnService.AutoConnectInsecureNetworks;
        set => _vpnService.AutoConnectInsecureNetworks = value;
    }

    /// <summary>Trust local devices.</summary>
    public bool AllowLocalTraffic
    {
        get => _vpnService.AllowLocalTraffic;
        set => _vpnService.AllowLocalTraffic = value;
    }

    /// <summary>Turning it on, once confirmed, also turns on auto launch and auto connect; a refusal leaves all three as they were.</summary>
    public bool KillSwitchEnabled
    {
        get => _vpnService.KillSwitchEnabled;
        set
        {
            if (!value)
            {
                _vpnService.KillSwitchEnabled = false;
            }
            else if (Confirm("KillSwitch", "KillSwitchConfirmation", "dialogKillSwitchConfirmation"))
            {
                _policiesService.AutoStartService = true;
                _vpnService.AutoConnect = true;
                _vpnService.KillSwitchEnabled = true;
            }

            RaisePropertyChanged();
        }
    }

    public bool ShowTunnelDriver => !_customizationService.GetCustomizations(CustomizableModule.Settings).Contains(CustomizationType.HideTunnelDriverVPNSetting);

    /// <summary>The drivers the service offers, each with its name from the translations.</summary>
    public List<Tuple<string, _VPNDriverType>> TunnelDrivers => _vpnService.GetAvailableTunnelDrivers()
        .Select(name => Enum.TryParse(name, out _VPNDriverType driver) ? driver : (_VPNDriverType?)null)
        .OfType<_VPNDriverType>()
        .Select(driver => Tuple.Create(TranslationService.GetValue(driver == _VPNDriverType.VPNCoDriverTypeWireGuardNT ? "WireGuardNT" : "DraberiaMBtun"), driver))
        .ToList();

    /// <summary>WireGuardNT turns the bypass rules off, so choosing it asks first.</summary>
    public _VPNDriverType VPNDriverType
    {
        get => _vpnService.VPNDriverType;
        set
        {
            if (value != _vpnService.VPNDriverType &&
                (value != _VPNDriverType.VPNCoDriverTypeWireGuardNT || Confirm("WireGuardNTConfirmation", "WireGuardNTConfirmationBody", "dialogWireGuardNTConfirmation")))
            {
                _vpnService.VPNDriverType = value;
            }

            RaisePropertyChanged();
        }
    }

    public string DNSServerOverride => _vpnService.DNSServerOverride;

    public int RequireRulesCount => _vpnService.GetRulesCount(_VPNConnectionRuleAction.VPNConnectionRuleActionRequireVpn);

    public int BypassRulesCount => _vpnService.GetRulesCount(_VPNConnectionRuleAction.VPNConnectionRuleActionBypassVpn);

    /// <summary>Opens the alternate DNS entry on the server now in use.</summary>
    public DelegateCommand AlternateDnsCommand => _alternateDnsCommand ??= new DelegateCommand(() =>
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.AlternateDNS, new NavigationParameters { { "Ip", DNSServerOverride } }));

    public DelegateCommand RequireRulesCommand => _requireRulesCommand ??= new DelegateCommand(() =>
        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.VPNConnectionRules_Require));

    public DelegateCommand BypassRulesCommand => _bypassRulesCommand ??= new DelegateCommand(() =>
        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.VPNConnectionRules_Bypass));

    private void OnAutoStartServiceChanged(bool _) => RaisePropertyChanged(nameof(AutoLaunch));

    private void OnAutoConnectChanged(bool _) => RaisePropertyChanged(nameof(AutoConnect));

    private void OnAutoConnectInsecureNetworksChanged(bool _) => RaisePropertyChanged(nameof(AutoConnectInsecureNetworks));

    private void OnAllowLocalTrafficChanged(bool _) => RaisePropertyChanged(nameof(AllowLocalTraffic));

    private void OnKillSwitchEnabledChanged(bool _) => RaisePropertyChanged(nameof(KillSwitchEnabled));

    private void OnVPNDriverTypeChanged(_VPNDriverType _) => RaisePropertyChanged(nameof(VPNDriverType));

    private void OnDNSServerOverrideChanged(string _) => RaisePropertyChanged(nameof(DNSServerOverride));

    private void OnConnectionRulesListChanged(List<ConnectionRule> _)
    {
        RaisePropertyChanged(nameof(RequireRulesCount));
        RaisePropertyChanged(nameof(BypassRulesCount));
    }

    /// <summary>Asks the question of the two translations (a {0} in the body is a line break); true when the user goes on.</summary>
    private bool Confirm(string titleKey, string bodyKey, string automationId)
    {
        bool confirmed = false;
        var parameters = new DialogParameters
        {
            { "title", TranslationService.GetValue(titleKey) },
            { "header", TranslationService.GetValue(titleKey) },
            { "body", string.Format(TranslationService.GetValue(bodyKey), Environment.NewLine) },
            { "buttonTextPrimary", TranslationService.GetValue("Continue") },
            { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "buttonResultSecondary", ButtonResult.Cancel },
            { "height", 230 },
            { "width", 460 },
            { "automationID", automationId },
        };
        _dialogService.ShowDialog("SimpleDialog", parameters, result => confirmed = result.Result == ButtonResult.OK);
        return confirmed;
    }
}
