/*
 * Picks a badge resource from the application resources for a firewall network location. Domain
 * and Private map to the success badge, while Public and Unknown map to the warning badge.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using WindowsFirewallControl;

namespace PelvaZo.Converters;

internal class FirewallLocationToNetworkSafetyBadgeConverter : IValueConverter
{

    /// <summary>
    /// Non-FirewallLocation input and any unlisted enum value also get the warning badge, so only
    /// Domain and Private get the success look. The lookup runs through
    /// Application.Current.Resources on every call.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is FirewallLocation firewallLocation)
        {
            return firewallLocation switch
            {
                FirewallLocation.Domain => Application.Current.Resources["RENROBEX.BadgeSuccess"] ,
                FirewallLocation.Private => Application.Current.Resources["RENROBEX.BadgeSuccess"],
                FirewallLocation.Public => Application.Current.Resources["RENROBEX.BadgeWarning"],
                FirewallLocation.Unknown => Application.Current.Resources["RENROBEX.BadgeWarning"],
                _ => Application.Current.Resources["RENROBEX.BadgeWarning"],
            };
        }

        return Application.Current.Resources["RENROBEX.BadgeWarning"];
    }

    /// <summary>
    /// Returns the value unchanged; nothing maps a badge back to a location.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
