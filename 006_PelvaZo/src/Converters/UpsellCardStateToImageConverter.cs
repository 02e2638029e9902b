/*
 * Picks an image resource for the upsell card state. General, Upgrade and Renew each have their
 * own key, and unlisted states use the General image.
 */
using System.Globalization;
using System.Windows;

using PelvaZo.Enums;

namespace PelvaZo.Converters;

public class UpsellCardStateToImageConverter : System.Windows.Data.IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is UpsellCardState state)
        {
            var key = state switch
            {
                UpsellCardState.General => "RENROBEX.Image.MySubscription.Licensed",
                UpsellCardState.Upgrade => "RENROBEX.Image.MySubscription.Browsing",
                UpsellCardState.Renew => "RENROBEX.Image.MySubscription.Utilization",
                _ => "RENROBEX.Image.MySubscription.Licensed"
            };

            // A throw from the resource lookup, like non-UpsellCardState input, yields
            // DependencyProperty.UnsetValue, which tells the binding to use its fallback or
            // default value.
            try
            {
                return Application.Current.Resources[key];
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }

        return DependencyProperty.UnsetValue;
    }

    /// <summary>
    /// One-way only; converting back throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
