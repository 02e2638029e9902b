/*
 * A record with two public fields: one flags a Wi-Fi connection, the other an insecure connection.
 */
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace PelvaZo.Core;

public record NetworkStatus
{
    public bool IsWifiConnected;
    public bool ConnectionInsecure;
}
