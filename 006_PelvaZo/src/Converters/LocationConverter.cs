using System;
using System.Globalization;
using PelvaZo.Services;
using System.Windows.Data;

namespace PelvaZo.Converters;
/// <summary>
/// Shows a bit-flag network location value as translated names. Domain is 1, private is 2 and
/// public is 4, and combinations are sums: 3 is domain plus private.
/// </summary>
class LocationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is int)
        {
            var profile = (int)value;

            // Any int not listed here, including 0 and 7, falls through to "All".
            return profile switch
            {
                //If only domain - value is 1
                1 => TranslationService.GetValue("Domain"),
                //If only private - value is 2
                2 => TranslationService.GetValue("Private"),
                //If private and domain - value is 3
                3 => $"{TranslationService.GetValue("Domain")}, {TranslationService.GetValue("Private")}",
                //If only public - value is 4
                4 => TranslationService.GetValue("Public"),
                //If public and domain - value is 5
                5 => $"{TranslationService.GetValue("Domain")}, {TranslationService.GetValue("Public")}",
                //If private and public - value is 6
                6 => $"{TranslationService.GetValue("Private")}, {TranslationService.GetValue("Public")}",
                //If public, private and domain - value is 7
                _ => TranslationService.GetValue("All"),
            };
        }

        // Input that is not an int, including null, shows the same label as all three locations.
        return TranslationService.GetValue("All");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
