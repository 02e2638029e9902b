// Stand-in for the protection service's VPN controller: connection state, server regions, settings and connection rules kept in memory; no tunnel is made.
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

/// <summary>
/// Connects to the selected region and reports each state by VPNConnectionStateChangedCallback, as
/// far as the licence controller's module data entitles the install: every region on a licence or
/// trial of the privacy module, the regions with a free server while the free VPN is available,
/// none otherwise (VPNStatusCodeNotEntitled). Settings set are reported back by their Changed events.
/// </summary>
public class VPNControllerStandIn : ControllerBase
{
    private const string Free = "Free";

    /// <summary>The regions the service offers: id, city, country, latitude, longitude, server modes, multihop port.</summary>
    private static readonly (string Id, string City, string Country, double Latitude, double Longitude, string[] Modes, int MultiHopPort)[] s_regions =
    [
        ("se_sto", "Stockholm", "Sweden", 59.33, 18.07, [Free, "Paid"], 51820),
        ("de_fra", "Frankfurt", "Germany", 50.11, 8.68, [Free, "Paid"], 0),
        ("us_nyc", "New York", "United States", 40.71, -74.01, ["Paid"], 51820),
    ];

    private static readonly Dictionary<string, string> s_settingEvents = new()
    {
        ["AllowIpv6"] = "AllowIpv6SettingChangedCallback",
        ["AllowLocalTraffic"] = "AllowLocalTrafficSettingChangedCallback",
        ["AutoConnect"] = "AutoConnectChangedCallback",
        ["AutoConnectInsecureNetworks"] = "AutoConnectInsecureNetworksSettingsChangedCallback",
        ["KillSwitch"] = "KillSwitchSettingChangedCallback",
        ["FirewallNotifications"] = "FirewallNotificationsSettingChangedCallback",
        ["DNSServerOverride"] = "DNSServerOverrideChangedCallback",
        ["VPNDriverType"] = "VPNDriverTypeChangedCallback",
    };

    private readonly List<JsonNode> _rules = new();
    private _VPNConnectionState _state;
    private string _exitServer = s_regions[0].Id;
    private string _entryServer = string.Empty;
    private Timer _reconnect;

    public VPNControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(IVPNControllerX);

    public _VPNConnectionState ConnectionState
    {
        get
        {
            lock (Sync)
            {
                return _state;
            }
        }
    }

    public bool IsMultihopAvailable => s_regions.Any(region => region.MultiHopPort > 0);

    public bool IsRefreshAvailable => true;

    public string ServerRegionList => JsonSerializer.Serialize(new
    {
        SchemaVersion = 1,
        ServerRegions = s_regions.Select(region => new Dictionary<string, object>
        {
            ["uniqueID"] = region.Id,
            ["cityName"] = region.City,
            ["countryName"] = region.Country,
            ["latitude"] = region.Latitude,
            ["longitude"] = region.Longitude,
            ["servers"] = region.Modes.Select(mode => new Dictionary<string, object> { ["mode"] = mode, ["multiHopPort"] = region.MultiHopPort }),
        }),
    });

    public string ConnectionRules
    {
        get
        {
            lock (Sync)
            {
                return new JsonObject { ["Rules"] = new JsonArray(_rules.Select(rule => rule.DeepClone()).ToArray()) }.ToJsonString();
            }
        }
    }

    /// <summary>No traffic passes, so none of the quota is used.</summary>
    public string FreeBandwidth => JsonSerializer.Serialize(new { SchemaVersion = 1, BytesUsedCloud = 0UL, BytesPendingLocal = 0UL, BytesQuotaLimit = 10UL << 30 });

    public _VPNConnectionMode ConnectionMode
    {
        get => Get<_VPNConnectionMode>(nameof(ConnectionMode));
        set
        {
            Set(nameof(ConnectionMode), value);
            RaiseRegionChanged();
        }
    }

    public void Connect()
    {
        string exitServer;
        lock (Sync)
        {
            _reconnect?.Dispose();
            _reconnect = null;
            exitServer = _exitServer;
        }

        var (licenseState, freeStatus) = Service.Licence(_LicenseModule.kPrivacy);
        bool entitled = licenseState is "licensed" or "trial"
            || (freeStatus == "available" && s_regions.Single(region => region.Id == exitServer).Modes.Contains(Free));
        if (!entitled)
        {
            SetState(_VPNConnectionState.VPNConnectionStateDisconnected, _VPNStatusCode.VPNStatusCodeNotEntitled);
            return;
        }

        SetState(_VPNConnectionState.VPNConnectionStateConnecting);
        SetState(_VPNConnectionState.VPNConnectionStateConnected);
    }

    public void Disconnect()
    {
        lock (Sync)
        {
            _reconnect?.Dispose();
            _reconnect = null;
        }

        SetState(_VPNConnectionState.VPNConnectionStateDisconnecting);
        SetState(_VPNConnectionState.VPNConnectionStateDisconnected);
    }

    public void Pause(uint seconds)
    {
        SetState(_VPNConnectionState.VPNConnectionStatePaused);
        lock (Sync)
        {
            _reconnect?.Dispose();
            _reconnect = new Timer(_ => Connect(), null, TimeSpan.FromSeconds(seconds), Timeout.InfiniteTimeSpan);
        }

        Raise("ReconnectScheduledCallback", (ulong)seconds);
    }

    public void GetSelectedServerRegion(out string exitServer, out string entryServer)
    {
        lock (Sync)
        {
            (exitServer, entryServer) = (_exitServer, _entryServer);
        }
    }

    /// <summary>An unknown region is refused; a connected tunnel is rerouted to the new region.</summary>
    public void SetSelectedServerRegion(string exitServer, string entryServer)
    {
        if (!s_regions.Any(region => region.Id == exitServer) || !(string.IsNullOrEmpty(entryServer) || s_regions.Any(region => region.Id == entryServer)))
        {
            throw new ArgumentException($"No server region {exitServer} / {entryServer}.", nameof(exitServer));
        }

        lock (Sync)
        {
            (_exitServer, _entryServer) = (exitServer, entryServer ?? string.Empty);
        }

        RaiseRegionChanged();
        if (ConnectionState == _VPNConnectionState.VPNConnectionStateConnected)
        {
            SetState(_VPNConnectionState.VPNConnectionStateRerouting);
            Connect();
        }
    }

    public void RefreshServerRegions() => Raise("VPNServerRegionListChangedCallback");

    public void RefreshBandwidth()
    {
        string bandwidth = FreeBandwidth;
        Raise("BandwidthChangedCallback", bandwidth);
    }

    /// <summary>The machine's own address; the public one is only known through a tunnel, which this service does not make.</summary>
    public string GetSystemIPAddress(_VPNIPAddressType ipAddressType) => ipAddressType != _VPNIPAddressType.VPNIPAddressTypePrivate
        ? string.Empty
        : NetworkInterface.GetAllNetworkInterfaces()
            .Where(adapter => adapter.OperationalStatus == OperationalStatus.Up && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .SelectMany(adapter => adapter.GetIPProperties().UnicastAddresses)
            .Select(unicast => unicast.Address)
            .FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? string.Empty;

    public string[] GetAvailableTunnelDrivers() => Enum.GetNames<_VPNDriverType>();

    public void AddConnectionRule(string connectionRule)
    {
        lock (Sync)
        {
            _rules.Add(JsonNode.Parse(connectionRule));
        }

        Raise("VPNConnectionRulesListChangedCallback", ConnectionRules);
    }

    /// <summary>A rule that is not held is refused.</summary>
    public void RemoveConnectionRule(string connectionRule)
    {
        var rule = JsonNode.Parse(connectionRule);
        lock (Sync)
        {
            if (_rules.RemoveAll(held => JsonNode.DeepEquals(held, rule)) == 0)
            {
                throw new ArgumentException("No such connection rule.", nameof(connectionRule));
            }
        }

        Raise("VPNConnectionRulesListChangedCallback", ConnectionRules);
    }

    protected override void PropertySet(string name, object value)
    {
        if (s_settingEvents.TryGetValue(name, out string eventName))
        {
            Raise(eventName, value);
        }
    }

    private void SetState(_VPNConnectionState state, _VPNStatusCode statusCode = _VPNStatusCode.VPNStatusCodeSuccess)
    {
        lock (Sync)
        {
            _state = state;
        }

        Raise("VPNConnectionStateChangedCallback", state, statusCode);
    }

    private void RaiseRegionChanged()
    {
        GetSelectedServerRegion(out string exitServer, out _);
        Raise("VPNSelectedServerRegionChangedCallbackV2", ConnectionMode, s_regions.Single(region => region.Id == exitServer).Country, exitServer);
    }
}
