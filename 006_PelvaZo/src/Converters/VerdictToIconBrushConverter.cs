/*
 * Picks an icon brush for an indicator verdict: success for Good, warning for Fair, error for
 * Poor, and the tertiary brush for NotScanned and anything else.
 */
using System.Globalization;
using System.Windows;

using PelvaZo.Core;

namespace PelvaZo.Converters;

public class VerdictToIconBrushConverter : System.Windows.Data.IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is IndicatorVerdict verdict)
        {
            var resourceKey = verdict switch
            {
                IndicatorVerdict.Good => "RENROBEX.Brushes.Icon.Status.Success.OnSecondaryBackground",
                IndicatorVerdict.Fair => "RENROBEX.Brushes.Icon.Status.Warning.OnSecondaryBackground",
                IndicatorVerdict.Poor => "RENROBEX.Brushes.Icon.Status.Error.OnSecondaryBackground",
                IndicatorVerdict.NotScanned => "RENROBEX.Brushes.Icon.Tertiary.OnSecondaryBackground",
                _ => "RENROBEX.Brushes.Icon.Tertiary.OnSecondaryBackground"
            };

            // If the lookup of the chosen key throws, the tertiary brush is returned instead. The
            // same tertiary brush is used when the value is not an IndicatorVerdict, but that
            // fallback lookup sits outside any try.
            try
            {
                return Application.Current.Resources[resourceKey];
            }
            catch
            {
                return Application.Current.Resources["RENROBEX.Brushes.Icon.Tertiary.OnSecondaryBackground"];
            }
        }

        return Application.Current.Resources["RENROBEX.Brushes.Icon.Tertiary.OnSecondaryBackground"];
    }

    /// <summary>
    /// Converting back is not supported and throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
