namespace PelvaZo.Services.Dto.VPN;

/// <summary>
/// View model used in the location selection workflows.
/// First filter by country then pick specific city inside the country.
/// </summary>
public class CountryModel : DataModel
{
    /// <summary>
    /// This has no default value, so it stays null until cities are assigned.
    /// </summary>
    public IEnumerable<CityModel> Cities { get; set; }
}
