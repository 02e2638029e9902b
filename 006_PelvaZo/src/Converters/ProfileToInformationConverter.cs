/*
 * Translates a Profile into its longer information text by passing a key to
 * TranslationService.GetValue. High, medium and low filtering each have their own key. Both
 * no-filtering members, any other value and non-Profile input share NoFilteringInformation.
 * ConvertBack returns the value unchanged.
 */
using System;
using System.Globalization;
using PelvaZo.Services;
using System.Windows.Data;
using WindowsFirewallControl;

namespace PelvaZo.Converters;
class ProfileToInformationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Profile)
        {
            var profile = (Profile)value;

            return profile switch
            {
                Profile.HighFiltering => TranslationService.GetValue("HighFilteringInformation"),
                Profile.MediumFiltering => TranslationService.GetValue("MediumFilteringInformation"),
                Profile.LowFiltering => TranslationService.GetValue("LowFilteringInformation"),
                Profile.NoFilteringBlocked => TranslationService.GetValue("NoFilteringInformation"),
                Profile.NoFilteringOff => TranslationService.GetValue("NoFilteringInformation"),
                _ => TranslationService.GetValue("NoFilteringInformation")
            };
        }

        // Reached for null or any value that is not a Profile.
        return TranslationService.GetValue("NoFilteringInformation");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
