/*
 * Translates a Profile into the outbound connection policy label via TranslationService.GetValue.
 * High filtering gives BlockAll and medium gives Block. Low filtering, both no-filtering members,
 * any other value and non-Profile input give Allow. ConvertBack returns the value unchanged.
 */
using System;
using System.Globalization;
using PelvaZo.Services;
using System.Windows.Data;
using WindowsFirewallControl;

namespace PelvaZo.Converters;
class ProfileToOutboundConnectionsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Profile)
        {
            var profile = (Profile)value;

            // Low filtering maps to Allow here but to Block in the inbound converter.
            return profile switch
            {
                Profile.HighFiltering => TranslationService.GetValue("BlockAll"),
                Profile.MediumFiltering => TranslationService.GetValue("Block"),
                Profile.LowFiltering => TranslationService.GetValue("Allow"),
                Profile.NoFilteringBlocked => TranslationService.GetValue("Allow"),
                Profile.NoFilteringOff => TranslationService.GetValue("Allow"),
                _ => TranslationService.GetValue("Allow")
            };
        }

        return TranslationService.GetValue("Allow");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
