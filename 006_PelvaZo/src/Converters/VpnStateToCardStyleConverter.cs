/*
 * Selects the dashboard card style for a VPN state: the non-interactable style when the VPN is in
 * use by another user, and the regular style otherwise.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using PelvaZo.Core;

namespace PelvaZo.Converters;

internal class VpnStateToCardStyleConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Non-VpnState input also gets the regular style. The cast to Style expects both resource
        // keys to hold Style objects.
        if (value is not VpnState vpnState)
        {
            return (Style)Application.Current.Resources["DashboardCardStyle"];
        }
        if (vpnState == VpnState.InUseByAnotherUser)
        {
            return (Style)Application.Current.Resources["DashboardCardStyleNotInteractable"];
        }
        else
        {
            return (Style)Application.Current.Resources["DashboardCardStyle"];
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
