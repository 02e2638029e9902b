/*
 * A country entry that groups its cities as a sequence that may be null.
 */
using System.Collections.Generic;

namespace PelvaZo.Core.Models.VPN;

public class CountryModel : DataModel
{
    public IEnumerable<CityModel>? Cities { get; set; }
}
