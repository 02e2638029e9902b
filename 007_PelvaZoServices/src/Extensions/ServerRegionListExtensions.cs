/*
 * Turns a server region list into country and city models and looks up one city by location id.
 * ToCountryModels groups regions by country name, builds each country through CreateCountryModel
 * and each city through CreateCityModel, then orders enabled entries first and then by name. In
 * multihop mode it also drops the cities without multihop support. A city is enabled when it has a
 * server of the requested paid or free mode. GetCityLocation falls back to a fixed default city
 * when the id matches nothing.
 */
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Services.Dto.VPN;
using PelvaZo.Services.Enums;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Extensions;

public static class ServerRegionListExtensions
{
    public static List<CountryModel> ToCountryModels(
        this ServerRegionList? serverRegionList,
        bool isPaid,
        _VPNConnectionMode connectionMode)
    {
        // A null list or one with no regions gives an empty list.
        if (serverRegionList is null or { ServerRegions.Count: 0 })
        {
            return [];
        }

        // CreateCityModel counts only servers of this mode as available.
        VPNServerMode mode = isPaid ? VPNServerMode.Paid : VPNServerMode.Free;

        // Regions that share a CountryName become one country. The query runs only when ToList is
        // reached below.
        var countries = serverRegionList.ServerRegions
            .GroupBy(region => region.CountryName)
            .Select(group => CreateCountryModel(group, mode));

        // Direct mode keeps every country. Descending on a bool puts enabled (true) before
        // disabled.
        if (connectionMode == _VPNConnectionMode.DIRECT)
        {
            return countries
                .OrderByDescending(country => country.IsEnabled)
                .ThenBy(country => country.Name)
                .ToList();
        }

        // In multihop mode only the cities that support multihop are kept,
        // and countries without such cities are left out
        return countries
            .Select(country =>
            {
                List<CityModel> multihopCities = country.Cities
                    .Where(city => city.SupportsMultiHop)
                    .ToList();

                // A new model is built instead of changing the grouped one. A city only supports
                // multihop if it has a server of the chosen mode, so every kept city is enabled,
                // and every country left after the filter is enabled too.
                return new CountryModel
                {
                    Name = country.Name,
                    Id = country.Id,
                    IsSelected = country.IsSelected,
                    Cities = multihopCities,
                    IsEnabled = multihopCities.Any(city => city.IsEnabled),
                };
            })
            .Where(country => country.Cities.Any())
            .OrderByDescending(country => country.IsEnabled)
            .ThenBy(country => country.Name)
            .ToList();
    }

    /// <summary>
    /// Gets the city model for the specified location ID from the provided list.
    /// </summary>
    /// <param name="serverRegionList">A list of possible VPN server locations with their details.</param>
    /// <param name="locationId">The ID of the needed city location.</param>
    /// <returns>
    /// The city model corresponding to the location ID. If matching location is not found - returns a default (Stockholm) location.
    /// </returns>
    public static CityModel? GetCityLocation(this ServerRegionList? serverRegionList, string? locationId)
    {
        // A null or blank id returns null, not the default city.
        if (string.IsNullOrWhiteSpace(locationId))
        {
            return null;
        }

        // ServerRegion is a struct here. When nothing matches, FirstOrDefault returns a default
        // region whose UniqueID is null, so the check below treats that the same as a missing
        // list.
        var serverRegion = serverRegionList?.ServerRegions?.FirstOrDefault(region => region.UniqueID == locationId);
        if (!string.IsNullOrEmpty(serverRegion?.UniqueID))
        {
            // No mode is passed, so every server in the region counts.
            return CreateCityModel(serverRegion.Value);
        }

        // The same static instance is returned on every fallback.
        return s_defaultCityLocation;
    }

    private static CountryModel CreateCountryModel(IGrouping<string, ServerRegion> group, VPNServerMode mode)
    {
        // The country id is the first region's UniqueID cut to two characters, so "se_sto" gives
        // "se". Ids of two characters or fewer stay as they are.
        string id = group.First().UniqueID;
        id = id.Length <= 2
            ? id
            : id[..2];

        var cities = group
            .Select(region => CreateCityModel(region, mode))
            .OrderByDescending(city => city.IsEnabled)
            .ThenBy(city => city.Name)
            .ToList();

        var countryModel = new CountryModel
        {
            Name = group.Key,
            Id = id,
            Cities = cities,
            IsEnabled = cities.Any(city => city.IsEnabled),
        };

        return countryModel;
    }

    private static CityModel CreateCityModel(ServerRegion region, VPNServerMode? mode = null)
    {
        // A null server list counts as empty, which gives a disabled city without multihop.
        List<VpnServer> servers = region.Servers ?? [];
        List<VpnServer> enabledServers = mode is not null
            ? servers.Where(server => server.Mode == mode.Value).ToList()
            : servers;

        // Multihop needs a counted server with a nonzero MultiHopPort. Enabled needs at least one
        // counted server.
        return new()
        {
            Id = region.UniqueID,
            Name = region.CityName,
            CountryName = region.CountryName,
            Latitude = region.Latitude,
            Longitude = region.Longitude,
            SupportsMultiHop = enabledServers.Any(server => server.MultiHopPort != 0),
            IsEnabled = enabledServers.Count > 0,
        };
    }

    /// <summary>
    /// Fallback for GetCityLocation. IsEnabled and SupportsMultiHop are not set, so they keep their
    /// default values.
    /// </summary>
    private static readonly CityModel s_defaultCityLocation = new()
    {
        CountryName = "Sweden",
        Name = "Stockholm",
        Id = "se_sto",
        Latitude = 59.3289,
        Longitude = 18.0649,
    };
}
