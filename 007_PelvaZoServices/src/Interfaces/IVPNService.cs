/*
 * Exposes the VPN client: connection settings as properties, most with a change event, plus
 * connect, disconnect and pause controls, connection rules, server regions and free-bandwidth
 * data. VpnStateChanged passes both the new state and a status code. Region choice is an exit and
 * entry server pair, set together through SetSelectedRegion and read back through out parameters.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.VPN;

namespace PelvaZo.Services.Interfaces;

public interface IVPNService
{
    event Action<string>? ActualIpAddressChanged;
    event Action<bool>? AllowIPv6ConnectionsChanged;
    event Action<bool>? AllowLocalTrafficChanged;
    event Action<bool>? AutoConnectChanged;
    event Action<bool>? AutoConnectInsecureNetworksChanged;
    event Action<_VPNAutoConnectReason>? AutoConnectNotificationCallback;
    event Action<List<ConnectionRule>>? ConnectionRulesListChanged;
    event Action<VpnState, _VPNStatusCode>? VpnStateChanged;
    event Action<string>? DNSServerOverrideChanged;
    event Action<bool>? KillSwitchEnabledChanged;
    event Action? ServerRegionListChanged;
    event Action<string>? PrivateIpAddressChanged;
    /// <summary>
    /// This event passes two strings, like the exit and entry pair, and unlike most events here it
    /// is declared non-nullable.
    /// </summary>
    event Action<string, string> SelectedServerRegionChanged;
    event Action<_VPNDriverType>? VPNDriverTypeChanged;
    event Action<int> PauseSecondElapsed;
    event Action<bool>? FirewallNotificationsChanged;
    event Action<List<FirewallNotificationData>>? FirewallNotificationDataChanged;
    event Action<FreeBandwidthData> FreeBandwidthDataChanged;

    _VPNBackendProvider VPNBackendProvider { get; }
    public bool IsMultihopAvailable { get; }
    string ActualIpAddress { get; }

    bool AllowIPv6Connections { get; set; }
    bool AllowLocalTraffic { get; set; }
    bool AutoConnect { get; set; }
    bool AutoConnectInsecureNetworks { get; set; }
    _VPNConnectionMode ConnectionMode { get; set; }
    List<ConnectionRule> ConnectionRules { get; }
    VpnState VpnState { get; }
    string DNSServerOverride { get; set; }

    bool IsRefreshAvailable { get; }
    bool KillSwitchEnabled { get; set; }
    ServerRegionList ServerRegionList { get; }
    string PrivateIpAddress { get; }
    /// <summary>
    /// PauseSecondsRemaining can be set as well as read, and PauseSecondElapsed passes an int each
    /// time it is raised.
    /// </summary>
    int PauseSecondsRemaining { get; set; }
    ulong ScheduledReconnectTickCount { get; set; }
    _VPNDriverType VPNDriverType { get; set; }
    bool FirewallNotifications { get; set; }
    FreeBandwidthData FreeBandwidthData { get; }

    /// <summary>
    /// Rules are added and removed as whole ConnectionRule objects, ConnectionRulesListChanged
    /// passes the full list, and GetRulesCount counts the rules for one action.
    /// </summary>
    void AddConnectionRule(ConnectionRule connectionRule);
    void Connect();
    /// <summary>
    /// Driver names come back as strings, while VPNDriverType is set as an enum value.
    /// </summary>
    List<string> GetAvailableTunnelDrivers();
    void Disconnect();
    void PauseVPN(VPNPauseType pauseType);
    int GetRulesCount(_VPNConnectionRuleAction ruleAction);
    void GetSelectedRegion(out string exitServer, out string entryServer);
    string GetSystemIPAddress(_VPNIPAddressType ipAddressType);
    void RefreshServer();
    void RemoveConnectionRule(ConnectionRule connectionRule);
    void SetSelectedRegion(string exitServer, string entryServer);
    /// <summary>
    /// FreeBandwidthData is read-only; RefreshBandwidth and FreeBandwidthDataChanged are the
    /// members that go with it.
    /// </summary>
    void RefreshBandwidth();
    void MarkFreeVpnAware();
}
