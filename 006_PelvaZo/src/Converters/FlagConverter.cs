/*
 * Maps a bound name such as "de_DE" to a flag image path. The text before the first underscore is
 * looked up in a fixed list of two-letter codes, so "de_DE" gives
 * "/Resources/Images/Flags/de.png", while an unlisted code such as "en" gives "noflag.png".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace PelvaZo.Converters;

public class FlagConverter : IValueConverter
{
    private readonly string[] _resources = ["ae", "al", "at", "au", "be", "bg", "br", "ca", "ch", "co", "cz", "de", "dk", "ee", "es", "fi", "fr", "gb", "gr", "hk", "hu", "hr", "ie", "il", "it", "jp", "lu", "lv", "md", "mk", "mx", "nl", "no", "nz", "pl", "pt", "ro", "rs", "se", "sg", "sk", "si", "za", "ua", "us", "id", "th", "cl", "tr", "pe", "cy", "ng", "ph", "ar", "my"];

    public object Convert(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
        if(value is string name)
        {
            var langCode = name.Split('_')?.FirstOrDefault();
            // The match is case-sensitive, so "DE_de" falls back to the no-flag image.
            if (_resources.Contains(langCode))
                return $"/Resources/Images/Flags/{langCode}.png";
            else
                return "/Resources/Images/Flags/noflag.png";
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter,
        CultureInfo culture) => value;

}
