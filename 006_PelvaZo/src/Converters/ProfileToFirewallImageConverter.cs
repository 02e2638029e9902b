/*
 * Picks the firewall image for a Profile from Application.Current.Resources. The high, medium and
 * low filtering levels get green, while both no-filtering members, any other value and non-Profile
 * input get red. ConvertBack returns the value unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WindowsFirewallControl;

namespace PelvaZo.Converters;

class ProfileToFirewallImageConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Profile)
        {
            var profile = (Profile)value;

            // A Profile member not listed here falls to the default and shows red.
            return profile switch
            {
                Profile.HighFiltering => Application.Current.Resources["MB5.Image.Firewall.Green"],
                Profile.MediumFiltering => Application.Current.Resources["MB5.Image.Firewall.Green"],
                Profile.LowFiltering => Application.Current.Resources["MB5.Image.Firewall.Green"],
                Profile.NoFilteringBlocked => Application.Current.Resources["MB5.Image.Firewall.Red"],
                Profile.NoFilteringOff => Application.Current.Resources["MB5.Image.Firewall.Red"],
                _ => Application.Current.Resources["MB5.Image.Firewall.Red"],
            };
        }

        return Application.Current.Resources["MB5.Image.Firewall.Red"];
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
