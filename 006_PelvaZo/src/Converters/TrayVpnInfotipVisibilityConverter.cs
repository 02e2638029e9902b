/*
 * Decides whether the tray VPN infotip is shown from two bound values: a flag in slot 0 for
 * whether the evaluation period is over, and the VPN state in slot 1.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using PelvaZo.Core;

namespace PelvaZo.Converters;

internal class TrayVpnInfotipVisibilityConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Both slots are read by index, so the array needs two items. A wrong type in either slot
        // hides the infotip.
        if (values[0] is not bool isEvaluationPeriodDone ||
            values[1] is not VpnState vpnState)
        {
            return Visibility.Collapsed;
        }
        // When in disabled state, we want to hide the infotip.
        if (vpnState == VpnState.Disabled)
        {
            return Visibility.Collapsed;
        }

        // Once the period is over, the infotip stays visible only for ConnectedClosed and for
        // states outside the six listed, such as Connected or InUseByAnotherUser. Before that, it
        // shows for every state except Disabled.
        if (isEvaluationPeriodDone)
        {
            return vpnState switch
            {
                VpnState.NotActivated => Visibility.Collapsed,
                VpnState.Enabling => Visibility.Collapsed,
                VpnState.Enabled => Visibility.Collapsed,
                VpnState.EnabledClosed => Visibility.Collapsed,
                VpnState.Disabling => Visibility.Collapsed,
                VpnState.Connecting => Visibility.Collapsed,
                VpnState.ConnectedClosed => Visibility.Visible,
                _ => Visibility.Visible
            };
        }

        return Visibility.Visible;
    }

    /// <summary>
    /// Returns null; nothing converts back.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        return null!;
    }
}
