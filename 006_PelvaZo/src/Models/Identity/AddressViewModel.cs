/*
 * Shows a postal address as one line of text. The base class is given an empty value, and
 * GetDisplayValue is overridden to build the text from the six address parts instead.
 */
using PelvaZo.Core.Identity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelvaZo.Models.Identity;

public class AddressViewModel : PersonalInformationItemViewModel
{
    private readonly string _address1;
    private readonly string _address2;
    private readonly string _country;

    private readonly string _city;
    private readonly string _countryCode;
    private readonly string _county;

    public AddressViewModel(string address1, string address2, string country, string city, string countryCode, string county, DateTime date) :
        base(IdentityPersonalInformationCategory.Address, "", date)
    {
        _address1 = address1;
        _address2 = address2;
        _country = country;
        _city = city;
        _countryCode = countryCode;
        _county = county;
    }

    public override string GetDisplayValue()
    {
        // The order is fixed as address1, address2, country, city, countryCode, county, so the
        // country comes before the city.
        var displayStrings = new List<string>() { _address1, _address2, _country, _city, _countryCode, _county };
        // Null or empty parts are dropped before joining, so no doubled commas appear. For
        // example, "1 Main St", null, "France", "Lyon", "", "" becomes "1 Main St, France, Lyon".
        return string.Join(", ", displayStrings.Where(s => !string.IsNullOrEmpty(s)));
    }
}
