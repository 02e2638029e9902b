/*
 * Chooses a gauge icon resource for the free VPN data state. Both unchecked states and Standard
 * show the full gauge, and Reduced shows the empty gauge.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using PelvaZo.Core;

namespace PelvaZo.Converters;

internal class FreeVpnDataStateToIconConverter : IValueConverter
{
    /// <summary>
    /// The full gauge is used whether the server is reported up or down while the state is
    /// unchecked. Unlisted values and non-FreeVpnDataState input fall back to the empty gauge.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is FreeVpnDataState freeVpnDataState)
        {
            return freeVpnDataState switch
            {
                FreeVpnDataState.UncheckedServerDown => Application.Current.Resources["IconGaugeFull"],
                FreeVpnDataState.UncheckedServerUp => Application.Current.Resources["IconGaugeFull"],
                FreeVpnDataState.Standard => Application.Current.Resources["IconGaugeFull"],
                FreeVpnDataState.Reduced => Application.Current.Resources["IconGaugeEmpty"],
                _ => Application.Current.Resources["IconGaugeEmpty"],
            };
        }
        return Application.Current.Resources["IconGaugeEmpty"];
    }

    /// <summary>
    /// Returns the value unchanged.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
