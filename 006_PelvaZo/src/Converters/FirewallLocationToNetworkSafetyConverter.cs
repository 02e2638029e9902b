/*
 * Maps a firewall network location to a localized text label through TranslationService, for
 * display in WPF bindings.
 */
using System.Globalization;
using System.Windows.Data;

using PelvaZo.Services;

using WindowsFirewallControl;

namespace PelvaZo.Converters;

internal class FirewallLocationToNetworkSafetyConverter : IValueConverter
{
    /// <summary>
    /// Domain, Private and Public each use their own translation key. Unknown, any unlisted value
    /// and non-FirewallLocation input, null included, all show the "All" label.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is FirewallLocation firewallLocation)
        {
            return firewallLocation switch
            {
                FirewallLocation.Domain => TranslationService.GetValue("Domain"),
                FirewallLocation.Private => TranslationService.GetValue("Private"),
                FirewallLocation.Public => TranslationService.GetValue("Public"),
                FirewallLocation.Unknown => TranslationService.GetValue("All"),
                _ => TranslationService.GetValue("All")
            };
        }

        return TranslationService.GetValue("All");
    }

    /// <summary>
    /// Passes the value through as is.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
