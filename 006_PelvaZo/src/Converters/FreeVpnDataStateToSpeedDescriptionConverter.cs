/*
 * Turns the free VPN data state into a speed description. Standard and Reduced get translated
 * text, and every other case gets a "--" placeholder.
 */
using System.Globalization;
using System.Windows.Data;

using PelvaZo.Core;
using PelvaZo.Services;

namespace PelvaZo.Converters;

internal class FreeVpnDataStateToSpeedDescriptionConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The placeholder is not translated. It covers non-enum input, both unchecked states and
        // any unlisted value.
        var defaultSpeedString = "--";
        if (value is not FreeVpnDataState freeVpnDataState)
        {
            return defaultSpeedString;
        }

        return freeVpnDataState switch
        {
            FreeVpnDataState.UncheckedServerDown => defaultSpeedString,
            FreeVpnDataState.UncheckedServerUp => defaultSpeedString,
            FreeVpnDataState.Standard => TranslationService.GetValue("StandardSpeed"),
            FreeVpnDataState.Reduced => TranslationService.GetValue("ReducedSpeed"),
            _ => defaultSpeedString
        };

    }

    /// <summary>
    /// Returns the value unchanged.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
