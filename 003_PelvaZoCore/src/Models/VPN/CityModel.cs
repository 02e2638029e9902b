/*
 * A city entry that adds a country name, coordinates and a multi-hop flag to DataModel.
 */
using Prism.Mvvm;

namespace PelvaZo.Core.Models.VPN;

public class CityModel : DataModel
{
    public string? CountryName { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public bool SupportsMultiHop { get; set; }
}
