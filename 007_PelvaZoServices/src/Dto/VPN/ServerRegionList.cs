namespace PelvaZo.Services.Dto.VPN;

using System.Text.Json.Serialization;

/// <summary>
/// Root object containing all VPN server regions and schema version information.
/// </summary>
public class ServerRegionList
{
    /// <summary>
    /// Gets or sets the schema version for forward compatibility.
    /// </summary>
    public int SchemaVersion { get; set; }

    /// <summary>
    /// Gets or sets the VPN backend provider name.
    /// </summary>
    public string BackendProvider { get; set; }

    /// <summary>
    /// Gets or sets the list of VPN server regions.
    /// </summary>
    public List<ServerRegion> ServerRegions { get; set; } = [];
}

/// <summary>
/// Immutable record representing a physical geographic endpoint (city) containing multiple VPN servers.
/// </summary>
public readonly struct ServerRegion
{
    /// <summary>
    /// Gets the human-readable city identifier.
    /// </summary>
    [JsonPropertyName("cityName")]
    public string CityName { get; init; }

    /// <summary>
    /// Gets the country name containing this city.
    /// </summary>
    [JsonPropertyName("countryName")]
    public string CountryName { get; init; }

    /// <summary>
    /// Gets the latitude coordinate of the city.
    /// </summary>
    [JsonPropertyName("latitude")]
    public double Latitude { get; init; }

    /// <summary>
    /// Gets the longitude coordinate of the city.
    /// </summary>
    [JsonPropertyName("longitude")]
    public double Longitude { get; init; }

    /// <summary>
    /// Gets the collection of VPN servers available in this city.
    /// </summary>
    [JsonPropertyName("servers")]
    public List<VpnServer> Servers { get; init; }

    /// <summary>
    /// Gets the unique identifier for this city endpoint.
    /// Used for tracking user's selected location across sessions.
    /// </summary>
    [JsonPropertyName("uniqueID")]
    public string UniqueID { get; init; }
}

/// <summary>
/// Immutable record representing a specific VPN server within a city endpoint.
/// </summary>
public readonly struct VpnServer
{
    /// <summary>
    /// Gets the server mode (e.g., Standard, MultiHop).
    /// </summary>
    [JsonPropertyName("mode")]
    [JsonConverter(typeof(JsonStringEnumConverter<Enums.VPNServerMode>))]
    public Enums.VPNServerMode Mode { get; init; }

    /// <summary>
    /// Gets the port used for MultiHop connections.
    /// </summary>
    [JsonPropertyName("multiHopPort")]
    public int MultiHopPort { get; init; }
}
