/*
 * Keeps two flags, connected and insecure, computed from the adapters the policies service
 * reports. Configure subscribes once to the machine's network change events, and each event reruns
 * Refresh. Refresh raises WifiConnectionChanged only when either flag differs from its last value.
 */
using System.Net.NetworkInformation;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Follows the Wi-Fi connection through the wireless adapters the protection service reports,
/// read again whenever the machine's network changes: connected when an adapter is, insecure when
/// a connected adapter's network is open or uses WEP.
/// </summary>
public class WifiMonitoringService : IWifiMonitoringService
{
    private readonly IPoliciesService _policiesService;
    private readonly ILogger _logger;
    /// <summary>
    /// Guards the one-time Configure check and the two flags, because network change events arrive
    /// on other threads.
    /// </summary>
    private readonly object _sync = new();
    private bool _configured;

    public WifiMonitoringService(IPoliciesService policiesService, ILoggerFactory loggerFactory)
    {
        _policiesService = policiesService;
        _logger = loggerFactory.CreateLogger<WifiMonitoringService>();
    }

    public event Action? WifiConnectionChanged;

    public bool IsConnected { get; private set; }
    public bool IsInsecure { get; private set; }

    public void Configure()
    {
        lock (_sync)
        {
            // Only the first call subscribes. Later calls return without adding more handlers or
            // refreshing.
            if (_configured)
            {
                return;
            }

            _configured = true;
        }

        NetworkChange.NetworkAddressChanged += (_, _) => Refresh();
        NetworkChange.NetworkAvailabilityChanged += (_, _) => Refresh();
        Refresh();
    }

    private void Refresh()
    {
        var connected = _policiesService.QueryWifiAdapters().WifiAdapters
            .Where(adapter => string.Equals(adapter.ConnectionState, "connected", StringComparison.OrdinalIgnoreCase))
            .ToList();
        var isConnected = connected.Count > 0;
        // Only connected adapters are checked, so with no adapter connected both flags end up
        // false.
        var isInsecure = connected.Any(IsInsecureNetwork);

        lock (_sync)
        {
            // No event is raised while nothing changes. The flags start false, so a first refresh
            // with nothing connected raises nothing.
            if (isConnected == IsConnected && isInsecure == IsInsecure)
            {
                return;
            }

            IsConnected = isConnected;
            IsInsecure = isInsecure;
        }

        _logger.LogInformation("Wi-Fi connected: {Connected}, insecure: {Insecure}.", isConnected, isInsecure);
        WifiConnectionChanged?.Invoke();
    }

    /// <summary>
    /// Each test ignores case and treats a missing algorithm as not insecure. For example, security
    /// enabled with "WPA2-PSK" and "CCMP" is secure, while an "Open" auth algorithm or a "WEP104"
    /// cipher is insecure.
    /// </summary>
    private static bool IsInsecureNetwork(WifiAdapter adapter) =>
        !adapter.SecurityEnabled
        || (adapter.AuthAlgorithm?.Contains("open", StringComparison.OrdinalIgnoreCase) ?? false)
        || (adapter.CipherAlgorithm?.Contains("wep", StringComparison.OrdinalIgnoreCase) ?? false)
        || string.Equals(adapter.CipherAlgorithm, "none", StringComparison.OrdinalIgnoreCase);
}
