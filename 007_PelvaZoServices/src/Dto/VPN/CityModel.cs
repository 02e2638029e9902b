namespace PelvaZo.Services.Dto.VPN;

/// <summary>
/// View model used in the location selection workflows.
/// First filter by country then pick specific city inside the country.
/// </summary>
public class CityModel : DataModel
{
    /// <summary>
    /// Links the city back to its country for the country-then-city selection.
    /// </summary>
    public string CountryName { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public bool SupportsMultiHop { get; set; }
}
