/*
 * Keeps the VPN service inert until the service context reports a new VPN controller. It then
 * resolves that controller, hooks its callbacks and seeds the cached state by calling the same
 * handlers that those callbacks use. Setting getters read through to the controller and return
 * defaults while none is attached. Setters and commands go through Controller and throw until one
 * is attached. JSON strings from the controller are parsed into cached properties. A pause
 * countdown runs on a one-second timer guarded by _sync and stops whenever the state leaves
 * Paused.
 */
using System.Runtime.InteropServices;
using System.Text.Json;
using DryIoc;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Core;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.VPN;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using PelvaZo.Services.SerializerContexts.VPN;
using PelvaZo.Core.Enums;

namespace PelvaZo.Services;

/// <summary>
/// The VPN through the protection service's VPN controller: connection, pause, server regions,
/// settings and connection rules; the controller's events are handed on as the service's. That
/// the VPN was used and that the free VPN offer was seen are kept in the application settings.
/// </summary>
public class VPNService : IVPNService
{
    private readonly ILogger _logger;
    private readonly ICymeTro _cymeTro;
    /// <summary>
    /// Guards _pauseTimer, PauseSecondsRemaining and ScheduledReconnectTickCount. The timer
    /// callbacks run on thread-pool threads, while the reconnect and state callbacks arrive from
    /// the controller.
    /// </summary>
    private readonly object _sync = new();
    /// <summary>
    /// Stays null until OnNewServiceContextCreated resolves a controller for CID_VPN, and is
    /// replaced by every later such event.
    /// </summary>
    private IVPNControllerX? _vpnController;
    /// <summary>
    /// Non-null only while a countdown is running. Every path that ends a countdown disposes the
    /// timer and sets this back to null.
    /// </summary>
    private Timer? _pauseTimer;

    public VPNService(IValreTec valreTec, ICymeTro cymeTro, ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<VPNService>();
        _cymeTro = cymeTro;
        // Subscribing to this event is the only way the service receives a controller; the
        // constructor never resolves one itself.
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
    }

    public event Action<string>? ActualIpAddressChanged;
    public event Action<bool>? AllowIPv6ConnectionsChanged;
    public event Action<bool>? AllowLocalTrafficChanged;
    public event Action<bool>? AutoConnectChanged;
    public event Action<bool>? AutoConnectInsecureNetworksChanged;
    public event Action<_VPNAutoConnectReason>? AutoConnectNotificationCallback;
    public event Action<List<ConnectionRule>>? ConnectionRulesListChanged;
    public event Action<VpnState, _VPNStatusCode>? VpnStateChanged;
    public event Action<string>? DNSServerOverrideChanged;
    public event Action<bool>? KillSwitchEnabledChanged;
    public event Action? ServerRegionListChanged;
    public event Action<string>? PrivateIpAddressChanged;
    public event Action<string, string>? SelectedServerRegionChanged;
    public event Action<_VPNDriverType>? VPNDriverTypeChanged;
    public event Action<int>? PauseSecondElapsed;
    public event Action<bool>? FirewallNotificationsChanged;
    public event Action<List<FirewallNotificationData>>? FirewallNotificationDataChanged;
    public event Action<FreeBandwidthData>? FreeBandwidthDataChanged;

    public _VPNBackendProvider VPNBackendProvider => _vpnController?.BackendProvider ?? default;
    public bool IsMultihopAvailable => _vpnController?.IsMultihopAvailable ?? false;
    public string ActualIpAddress { get; private set; } = string.Empty;
    public string PrivateIpAddress { get; private set; } = string.Empty;
    public bool IsRefreshAvailable => _vpnController?.IsRefreshAvailable ?? false;
    public VpnState VpnState { get; private set; }
    public List<ConnectionRule> ConnectionRules { get; private set; } = [];
    public ServerRegionList ServerRegionList { get; private set; } = new();
    public FreeBandwidthData FreeBandwidthData { get; private set; } = new();
    public int PauseSecondsRemaining { get; set; }
    /// <summary>
    /// Environment.TickCount64 value, in milliseconds, at which the reconnect is due. 0 means no
    /// reconnect is scheduled.
    /// </summary>
    public ulong ScheduledReconnectTickCount { get; set; }

    public bool AllowIPv6Connections
    {
        get => _vpnController?.AllowIpv6 ?? false;
        set => Controller.AllowIpv6 = value;
    }

    public bool AllowLocalTraffic
    {
        get => _vpnController?.AllowLocalTraffic ?? false;
        set => Controller.AllowLocalTraffic = value;
    }

    public bool AutoConnect
    {
        get => _vpnController?.AutoConnect ?? false;
        set => Controller.AutoConnect = value;
    }

    public bool AutoConnectInsecureNetworks
    {
        get => _vpnController?.AutoConnectInsecureNetworks ?? false;
        set => Controller.AutoConnectInsecureNetworks = value;
    }

    public bool KillSwitchEnabled
    {
        get => _vpnController?.KillSwitch ?? false;
        set => Controller.KillSwitch = value;
    }

    public bool FirewallNotifications
    {
        get => _vpnController?.FirewallNotifications ?? false;
        set => Controller.FirewallNotifications = value;
    }

    public string DNSServerOverride
    {
        get => _vpnController?.DNSServerOverride ?? string.Empty;
        set => Controller.DNSServerOverride = value;
    }

    public _VPNDriverType VPNDriverType
    {
        get => _vpnController?.VPNDriverType ?? default;
        set => Controller.VPNDriverType = value;
    }

    public _VPNConnectionMode ConnectionMode
    {
        get => _vpnController?.ConnectionMode ?? default;
        set => Controller.ConnectionMode = value;
    }

    /// <summary>
    /// Used by every setter and command, so these throw InvalidOperationException until a
    /// controller is attached. The getters use _vpnController directly instead and fall back to
    /// defaults.
    /// </summary>
    private IVPNControllerX Controller => _vpnController ?? throw new InvalidOperationException("The VPN controller is not connected.");

    public void Connect() => Controller.Connect();

    public void Disconnect() => Controller.Disconnect();

    /// <summary>
    /// Converts the pause type to seconds: Pause15Mins gives 900, Pause30Mins gives 1800, and any
    /// other value gives 3600.
    /// </summary>
    public void PauseVPN(VPNPauseType pauseType) => Controller.Pause(pauseType switch
    {
        VPNPauseType.Pause15Mins => 15 * 60,
        VPNPauseType.Pause30Mins => 30 * 60,
        _ => 60 * 60,
    });

    public List<string> GetAvailableTunnelDrivers() => [.. Controller.GetAvailableTunnelDrivers()];

    /// <summary>
    /// Counts the cached list from the last successful parse; the controller is not asked.
    /// </summary>
    public int GetRulesCount(_VPNConnectionRuleAction ruleAction) => ConnectionRules.Count(rule => rule.RuleAction == ruleAction);

    public void GetSelectedRegion(out string exitServer, out string entryServer)
    {
        (exitServer, entryServer) = (string.Empty, string.Empty);
        _vpnController?.GetSelectedServerRegion(out exitServer, out entryServer);
    }

    public string GetSystemIPAddress(_VPNIPAddressType ipAddressType) => Controller.GetSystemIPAddress(ipAddressType);

    public void RefreshServer() => Controller.RefreshServerRegions();

    public void SetSelectedRegion(string exitServer, string entryServer) => Controller.SetSelectedServerRegion(exitServer, entryServer);

    public void RefreshBandwidth() => Controller.RefreshBandwidth();

    public void MarkFreeVpnAware() => _cymeTro.AddOrUpdate<ApplicationSettings>(settings => settings.FreeVpnAware = true);

    /// <summary>
    /// The rule is serialized with the default reflection-based JsonSerializer options, not with a
    /// source-generated context.
    /// </summary>
    public void AddConnectionRule(ConnectionRule connectionRule) => Controller.AddConnectionRule(JsonSerializer.Serialize(connectionRule));

    public void RemoveConnectionRule(ConnectionRule connectionRule) => Controller.RemoveConnectionRule(JsonSerializer.Serialize(connectionRule));

    private void OnNewServiceContextCreated(IResolverContext? resolverContext, _ControllerId controllerId)
    {
        // Contexts for other controller ids are ignored.
        if (controllerId != _ControllerId.CID_VPN)
        {
            return;
        }

        if (resolverContext is null)
        {
            _logger.LogWarning("Could not resolve VPNController.");
            return;
        }

        // DryIoc's Resolve throws if IVPNControllerX can't be resolved. In that case nothing is
        // subscribed and _vpnController keeps its old value.
        var controller = resolverContext.Resolve<IVPNControllerX>();
        controller.VPNConnectionStateChangedCallback += OnConnectionStateChanged;
        // The callback's three arguments are discarded; the region pair is read again through
        // GetSelectedRegion.
        controller.VPNSelectedServerRegionChangedCallbackV2 += (_, _, _) => OnSelectedServerRegionChanged();
        controller.VPNServerRegionListChangedCallback += OnServerRegionListChanged;
        controller.AllowIpv6SettingChangedCallback += enabled => AllowIPv6ConnectionsChanged?.Invoke(enabled);
        controller.AllowLocalTrafficSettingChangedCallback += enabled => AllowLocalTrafficChanged?.Invoke(enabled);
        controller.AutoConnectChangedCallback += enabled => AutoConnectChanged?.Invoke(enabled);
        controller.AutoConnectInsecureNetworksSettingsChangedCallback += enabled => AutoConnectInsecureNetworksChanged?.Invoke(enabled);
        controller.KillSwitchSettingChangedCallback += enabled => KillSwitchEnabledChanged?.Invoke(enabled);
        controller.FirewallNotificationsSettingChangedCallback += enabled => FirewallNotificationsChanged?.Invoke(enabled);
        controller.DNSServerOverrideChangedCallback += address => DNSServerOverrideChanged?.Invoke(address);
        controller.VPNDriverTypeChangedCallback += driverType => VPNDriverTypeChanged?.Invoke(driverType);
        controller.AutoConnectNotificationCallback += reason => AutoConnectNotificationCallback?.Invoke(reason);
        controller.SystemIPAddressChangedCallback += OnSystemIPAddressChanged;
        controller.VPNConnectionRulesListChangedCallback += OnConnectionRulesListChanged;
        controller.ReconnectScheduledCallback += OnReconnectScheduled;
        controller.FirewallNotificationsCallback += OnFirewallNotifications;
        controller.BandwidthChangedCallback += OnBandwidthChanged;
        // Set after the subscriptions and before the seeding below. OnServerRegionListChanged goes
        // through Controller, which would throw while this field is still null.
        _vpnController = controller;

        // Seeding the state and the IP addresses raises no events. The region list, rules and
        // bandwidth reuse their handlers, so those three do raise their events.
        VpnState = ToVpnState(controller.ConnectionState);
        ActualIpAddress = controller.GetSystemIPAddress(_VPNIPAddressType.VPNIPAddressTypePublic);
        PrivateIpAddress = controller.GetSystemIPAddress(_VPNIPAddressType.VPNIPAddressTypePrivate);
        OnServerRegionListChanged();
        OnConnectionRulesListChanged(controller.ConnectionRules);
        string bandwidth = controller.FreeBandwidth;
        // The handler takes its string by ref because it is also subscribed to
        // BandwidthChangedCallback. A property can't be passed by ref, so a local is used.
        OnBandwidthChanged(ref bandwidth);
        _logger.LogInformation("VPNService initialized.");
    }

    /// <summary>
    /// Any state not listed, including unknown values, maps to Disconnected.
    /// </summary>
    private static VpnState ToVpnState(_VPNConnectionState connectionState) => connectionState switch
    {
        _VPNConnectionState.VPNConnectionStateConnecting => VpnState.Connecting,
        _VPNConnectionState.VPNConnectionStateConnected => VpnState.Connected,
        _VPNConnectionState.VPNConnectionStateDisconnecting => VpnState.Disconnecting,
        _VPNConnectionState.VPNConnectionStatePaused => VpnState.Paused,
        _VPNConnectionState.VPNConnectionStateRerouting => VpnState.Rerouting,
        _ => VpnState.Disconnected,
    };

    private void OnConnectionStateChanged(_VPNConnectionState connectionState, _VPNStatusCode statusCode)
    {
        VpnState = ToVpnState(connectionState);
        // The settings are written only on the first connect. After that the flag is already true
        // and the write is skipped.
        if (VpnState == VpnState.Connected && !_cymeTro.GetModel<ApplicationSettings>().WasVpnUsed)
        {
            _cymeTro.AddOrUpdate<ApplicationSettings>(settings => settings.WasVpnUsed = true);
        }

        // Any state other than Paused, such as Connected after the reconnect or Disconnected, ends
        // the countdown and clears both counters.
        if (VpnState != VpnState.Paused)
        {
            StopPauseCountdown();
        }

        // Raised last, so subscribers see the new VpnState and the updated settings.
        VpnStateChanged?.Invoke(VpnState, statusCode);
    }

    private void OnSelectedServerRegionChanged()
    {
        GetSelectedRegion(out string exitServer, out string entryServer);
        SelectedServerRegionChanged?.Invoke(exitServer, entryServer);
    }

    private void OnServerRegionListChanged()
    {
        try
        {
            // A JSON null yields an empty list. On a JsonException the previous list is kept, but
            // unlike the rules and the bandwidth, ServerRegionListChanged still fires.
            ServerRegionList = JsonSerializer.Deserialize(Controller.ServerRegionList, ServerRegionListJsonContext.Default.ServerRegionList) ?? new();
        }
        catch (JsonException ex)
        {
            _logger.LogWarning(ex, "Could not read the VPN server regions.");
        }

        ServerRegionListChanged?.Invoke();
    }

    private void OnSystemIPAddressChanged(_VPNIPAddressType ipAddressType, string address)
    {
        // Every type other than private, including public, updates ActualIpAddress.
        if (ipAddressType == _VPNIPAddressType.VPNIPAddressTypePrivate)
        {
            PrivateIpAddress = address;
            PrivateIpAddressChanged?.Invoke(address);
        }
        else
        {
            ActualIpAddress = address;
            ActualIpAddressChanged?.Invoke(address);
        }
    }

    private void OnConnectionRulesListChanged(string settingsString)
    {
        try
        {
            // A JSON null or a missing Rules array yields an empty list.
            ConnectionRules = JsonSerializer.Deserialize<ConnectionRules>(settingsString)?.Rules?.ToList() ?? [];
        }
        catch (JsonException ex)
        {
            _logger.LogWarning(ex, "Could not read the VPN connection rules.");
            // The return skips the event, so subscribers keep the previous list, which stays in
            // ConnectionRules.
            return;
        }

        ConnectionRulesListChanged?.Invoke(ConnectionRules);
    }

    /// <summary>Counts the pause down once a second until the controller reconnects.</summary>
    private void OnReconnectScheduled(ulong secondsUntilReconnect)
    {
        lock (_sync)
        {
            // Example: with TickCount64 at 5,000,000 ms and 900 seconds, the reconnect is due at
            // 5,900,000 ms.
            ScheduledReconnectTickCount = (ulong)Environment.TickCount64 + secondsUntilReconnect * 1000;
            PauseSecondsRemaining = (int)secondsUntilReconnect;
            // The previous timer is disposed so that a rescheduled reconnect doesn't leave two
            // timers counting down.
            _pauseTimer?.Dispose();
            // The first tick comes after one second and then every second, so 900 reads 899 after
            // the first tick.
            _pauseTimer = new Timer(_ => OnPauseSecondElapsed(), null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
        }
    }

    private void OnPauseSecondElapsed()
    {
        int remaining;
        lock (_sync)
        {
            // Math.Max keeps the value at 0 when a tick that was already queued arrives after the
            // countdown ended. Example: 1 becomes 0, and the timer is disposed.
            remaining = PauseSecondsRemaining = Math.Max(0, PauseSecondsRemaining - 1);
            if (remaining == 0)
            {
                _pauseTimer?.Dispose();
                _pauseTimer = null;
            }
        }

        // Raised outside the lock, so subscriber code never runs while _sync is held. The last
        // tick reports 0.
        PauseSecondElapsed?.Invoke(remaining);
    }

    private void StopPauseCountdown()
    {
        lock (_sync)
        {
            _pauseTimer?.Dispose();
            _pauseTimer = null;
            PauseSecondsRemaining = 0;
            ScheduledReconnectTickCount = 0;
        }
    }

    private void OnFirewallNotifications(string notification)
    {
        try
        {
            // A JSON null or a missing list raises the event with an empty list. Malformed JSON
            // raises no event.
            FirewallNotificationDataChanged?.Invoke(JsonSerializer.Deserialize<FirewallNotificationsList>(notification)?.firewallNotifications ?? []);
        }
        catch (JsonException ex)
        {
            _logger.LogWarning(ex, "Could not read the VPN firewall notifications.");
        }
    }

    private void OnBandwidthChanged(ref string bandwidth)
    {
        try
        {
            // A JSON null resets the data to a new default object. Malformed JSON keeps the
            // previous data and raises no event.
            FreeBandwidthData = JsonSerializer.Deserialize<FreeBandwidthData>(bandwidth) ?? new();
        }
        catch (JsonException ex)
        {
            _logger.LogWarning(ex, "Could not read the free VPN bandwidth.");
            return;
        }

        FreeBandwidthDataChanged?.Invoke(FreeBandwidthData);
    }
}
