/*
 * Holds an array of Wi-Fi adapters that starts empty until an init assignment replaces it.
 */
namespace PelvaZo.Services;

public record ServiceWifiAdapters
{
    private readonly WifiAdapter[] _wifiAdapters;

    public ServiceWifiAdapters() => _wifiAdapters = [];
    public WifiAdapter[] WifiAdapters { get => _wifiAdapters; init => _wifiAdapters = value; }
}
