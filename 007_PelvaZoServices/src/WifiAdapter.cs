/*
 * Immutable record of a Wi-Fi connection's security and identity strings, set only at
 * initialization, compared by value across all seven properties.
 */
namespace PelvaZo.Services;

public record WifiAdapter
{
    public string AuthAlgorithm { get; init; }

    public string CipherAlgorithm { get; init; }

    public string ConnectionState { get; init; }

    public string ProfileName { get; init; }

    public bool SecurityEnabled { get; init; }

    public string SSID { get; init; }

    public string UUID { get; init; }
}
