/*
 * Translates a Profile into a status label via TranslationService.GetValue, using the same keys as
 * ProfileToDescriptionConverter. Each filtering level has its own key, and NoFiltering covers both
 * no-filtering members, any other value and non-Profile input. ConvertBack returns the value
 * unchanged.
 */
using System.Globalization;
using PelvaZo.Services;
using System.Windows.Data;
using WindowsFirewallControl;
using System;

namespace PelvaZo.Converters;

class ProfileToStatusConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Profile)
        {
            var profile = (Profile)value;

            return profile switch
            {
                Profile.HighFiltering => TranslationService.GetValue("HighFiltering"),
                Profile.MediumFiltering => TranslationService.GetValue("MediumFiltering"),
                Profile.LowFiltering => TranslationService.GetValue("LowFiltering"),
                Profile.NoFilteringBlocked => TranslationService.GetValue("NoFiltering"),
                Profile.NoFilteringOff => TranslationService.GetValue("NoFiltering"),
                _ => TranslationService.GetValue("NoFiltering")
            };
        }

        // Null or any non-Profile value reads as NoFiltering.
        return TranslationService.GetValue("NoFiltering");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
