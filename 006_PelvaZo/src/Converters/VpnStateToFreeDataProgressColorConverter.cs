/*
 * Chooses the brush for the free data progress indicator from the VPN state. It uses the brand
 * brush while the VPN is enabling, enabled or connecting, and a neutral brush in every other case.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using PelvaZo.Core;

namespace PelvaZo.Converters;

internal class VpnStateToFreeDataProgressColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Connected and ConnectedClosed both get the neutral brush, as do NotActivated,
        // EnabledClosed, Disabling, unlisted states such as Disabled, and any non-VpnState input.
        if (value is VpnState vpnState)
        {
            return vpnState switch
            {
                VpnState.NotActivated => Application.Current.Resources["RENROBEX.Brushes.Neutral70_Neutral100"],
                VpnState.Enabling => Application.Current.Resources["RENROBEX.Brushes.Brand"],
                VpnState.Enabled => Application.Current.Resources["RENROBEX.Brushes.Brand"],
                VpnState.EnabledClosed => Application.Current.Resources["RENROBEX.Brushes.Neutral70_Neutral100"],
                VpnState.Disabling => Application.Current.Resources["RENROBEX.Brushes.Neutral70_Neutral100"],
                VpnState.Connecting => Application.Current.Resources["RENROBEX.Brushes.Brand"],
                VpnState.ConnectedClosed => Application.Current.Resources["RENROBEX.Brushes.Neutral70_Neutral100"],
                VpnState.Connected => Application.Current.Resources["RENROBEX.Brushes.Neutral70_Neutral100"],
                _ => Application.Current.Resources["RENROBEX.Brushes.Neutral70_Neutral100"],
            };
        }
        return Application.Current.Resources["RENROBEX.Brushes.Neutral70_Neutral100"];
    }

    /// <summary>
    /// Returns the value as is.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
