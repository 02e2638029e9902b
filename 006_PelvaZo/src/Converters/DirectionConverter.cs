/*
 * Turns a firewall rule direction into a localized label for WPF bindings by looking up the text
 * in TranslationService by key.
 */
using System.Globalization;
using System.Windows.Data;

using PelvaZo.Services;

using WindowsFirewallControl;

namespace PelvaZo.Converters;

internal class DirectionConverter : IValueConverter
{
    /// <summary>
    /// Any value that is not a RuleDirection, including null, falls back to the "Both" label, and
    /// so does any direction other than In, Out and Both.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is RuleDirection direction)
        {
            return direction switch
            {
                RuleDirection.In => TranslationService.GetValue("Inbound"),
                RuleDirection.Out => TranslationService.GetValue("Outbound"),
                RuleDirection.Both => TranslationService.GetValue("Both"),
                _ => TranslationService.GetValue("Both")
            };
        }

        return TranslationService.GetValue("Both");
    }

    /// <summary>
    /// Hands the value back unchanged; no mapping from a label to a RuleDirection is done.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
