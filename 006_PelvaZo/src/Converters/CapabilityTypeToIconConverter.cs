/*
 * Picks the indicator icon resource for a capability type, falling back to the general report
 * indicator for unknown or non-enum input.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using PelvaZo.Core;

namespace PelvaZo.Converters
{
    public class CapabilityTypeToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CapabilityType type;
            if (value is CapabilityType capType)
            {
                type = capType;
            }
            else
            {
                // Anything that is not a CapabilityType, null included, gets the report indicator.
                return Application.Current.Resources["IconReportIndicator"];
            }

            var resourceStyle = type switch
            {
                CapabilityType.UrlCapability => "IconURLIndicator",
                CapabilityType.PhoneCapability => "IconPhoneIndicator",
                CapabilityType.EmailCapability => "IconEmailIndicator",
                _ => "IconReportIndicator"
            };

            // Any exception from the resource lookup is caught, so the binding gets the report
            // indicator rather than a failure.
            try
            {
                return Application.Current.Resources[resourceStyle];
            }
            catch
            {
                return Application.Current.Resources["IconReportIndicator"];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
