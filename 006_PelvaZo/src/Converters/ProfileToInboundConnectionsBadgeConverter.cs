/*
 * Picks the badge style for inbound connections from Application.Current.Resources. The three
 * filtering levels get BadgeSuccess and everything else gets BadgeError, including non-Profile
 * input. Unlike the outbound badge, low filtering still gets success here, matching the Block text
 * the inbound converter shows for it. ConvertBack returns the value unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WindowsFirewallControl;

namespace PelvaZo.Converters;
class ProfileToInboundConnectionsBadgeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Profile)
        {
            var profile = (Profile)value;

            return profile switch
            {
                Profile.HighFiltering => Application.Current.Resources["MB5.BadgeSuccess"],
                Profile.MediumFiltering => Application.Current.Resources["MB5.BadgeSuccess"],
                Profile.LowFiltering => Application.Current.Resources["MB5.BadgeSuccess"],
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
