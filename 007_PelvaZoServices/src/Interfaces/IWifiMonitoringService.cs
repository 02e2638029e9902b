/*
 * Reports whether Wi-Fi is connected and whether it is insecure, and raises WifiConnectionChanged.
 */
namespace PelvaZo.Services.Interfaces;

public interface IWifiMonitoringService
{
    void Configure();
    event Action WifiConnectionChanged;

    bool IsConnected { get; }
    bool IsInsecure { get; }
}
