/*
 * Picks the firewall state badge style for a Profile from Application.Current.Resources. The three
 * filtering levels get BadgeSuccess, and both no-filtering members, any other value and
 * non-Profile input get BadgeError. It splits the profiles the same way as the image converter and
 * the Active/Inactive converter. ConvertBack returns the value unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WindowsFirewallControl;

namespace PelvaZo.Converters;
class ProfileToFirewallStateBadgeConverter : IValueConverter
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
