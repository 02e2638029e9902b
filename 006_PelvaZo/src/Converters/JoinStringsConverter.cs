using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace PelvaZo.Converters;

/// <summary>
///     XAML converter class which accepts multiple string values and joins these strings
///     with a separator in between.
///     Example use: Help link.
/// </summary>
public class JoinStringsConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values == null)
            return string.Empty;

        // Any non-string parameter, including none, falls back to ". ".
        var seperator = parameter as string;

        if (parameter is not string)
            seperator = ". ";

        // Non-string values and blank strings are dropped, so no separator doubles up. For
        // example, "Help", null, "Contact" with ". " gives "Help. Contact".
        return string.Join(seperator, values.Select(v => v as string).Where(s => !string.IsNullOrWhiteSpace(s)));
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
