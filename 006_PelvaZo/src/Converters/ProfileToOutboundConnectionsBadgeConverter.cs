/*
 * Picks the outbound connections badge style for a Profile from Application.Current.Resources.
 * High and medium filtering get BadgeSuccess and low filtering gets BadgeWarning. Both
 * no-filtering members, any other value and non-Profile input get BadgeError. ConvertBack returns
 * the value unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WindowsFirewallControl;

namespace PelvaZo.Converters;
class ProfileToOutboundConnectionsBadgeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Profile)
        {
            var profile = (Profile)value;

            // Low filtering is the only case that differs from the inbound badge, and it pairs
            // with the Allow text the outbound converter shows for that level.
            return profile switch
            {
                Profile.HighFiltering => Application.Current.Resources["MB5.BadgeSuccess"],
                Profile.MediumFiltering => Application.Current.Resources["MB5.BadgeSuccess"],
                Profile.LowFiltering => Application.Current.Resources["MB5.BadgeWarning"],
                Profile.NoFilteringBlocked => Application.Current.Resources["MB5.BadgeError"],
                Profile.NoFilteringOff => Application.Current.Resources["MB5.BadgeError"],
                _ => Application.Current.Resources["MB5.BadgeError"]
            };
        }

        return Application.Current.Resources["MB5.BadgeError"];
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
