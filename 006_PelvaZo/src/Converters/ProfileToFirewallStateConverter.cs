/*
 * Translates a Profile into an Active or Inactive label through TranslationService.GetValue. High,
 * medium and low filtering read as Active, while both no-filtering members, any other value and
 * non-Profile input read as Inactive. ConvertBack returns the value unchanged.
 */
using System;
using System.Globalization;
using PelvaZo.Services;
using System.Windows.Data;
using WindowsFirewallControl;

namespace PelvaZo.Converters;

class ProfileToFirewallStateConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Profile)
        {
            var profile = (Profile)value;

            return profile switch
            {
                Profile.HighFiltering => TranslationService.GetValue("Active"),
                Profile.MediumFiltering => TranslationService.GetValue("Active"),
                Profile.LowFiltering => TranslationService.GetValue("Active"),
                Profile.NoFilteringBlocked => TranslationService.GetValue("Inactive"),
                Profile.NoFilteringOff => TranslationService.GetValue("Inactive"),
                _ => TranslationService.GetValue("Inactive")
            };
        }

        // Null or a value of another type lands here and reads as Inactive.
        return TranslationService.GetValue("Inactive");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
