/*
 * Maps a MainNavigationPage value to the icon stored in the application resources for that page,
 * for one-way bindings. Dashboard and Settings each have a resource key. Any other page, or a
 * value that is not a MainNavigationPage, gives null, and ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using PelvaZo.Core.Enums;

namespace PelvaZo.Converters
{
    public class MainNavigationPageToNavBarButtonPathStyle : IValueConverter
    {
        public object? Convert(object value, Type targetType, object? parameter, CultureInfo culture)
        {
            if(value is MainNavigationPage comparison)
            {
                return comparison switch
                {
                    MainNavigationPage.Dashboard => Application.Current.Resources["IconDashboard"],
                    MainNavigationPage.Settings => Application.Current.Resources["IconSettings"],
                    _ => null
                };
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
