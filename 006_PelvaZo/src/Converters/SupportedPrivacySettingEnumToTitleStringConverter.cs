/*
 * Maps a SupportedPrivacySetting to its localized title. Each translation key is exactly the
 * setting's member name, read through TranslationService, and any value outside the seven listed
 * settings gives an empty string. The description converter pairs with this one by using the same
 * names with "Description" appended.
 */
using PelvaZo.Services;
using PelvaZo.Services.Enums;
using System.Globalization;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class SupportedPrivacySettingEnumToTitleStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws NullReferenceException on this unboxing cast, and a value of an
            // unrelated type throws InvalidCastException.
            var supportedPrivacySetting = (SupportedPrivacySetting)value;

            return supportedPrivacySetting switch
            {
                SupportedPrivacySetting.AllowAppsToUseAdvertisingId => TranslationService.GetValue("AllowAppsToUseAdvertisingId"),
                SupportedPrivacySetting.AllowThirdPartyContentOnLockScreen => TranslationService.GetValue("AllowThirdPartyContentOnLockScreen"),
                SupportedPrivacySetting.AllowThirdPartyContentOnStartMenu => TranslationService.GetValue("AllowThirdPartyContentOnStartMenu"),
                SupportedPrivacySetting.AllowDiagnosticData => TranslationService.GetValue("AllowDiagnosticData"),
                SupportedPrivacySetting.AllowThirdPartyContentInWindowsNotifications => TranslationService.GetValue("AllowThirdPartyContentInWindowsNotifications"),
                SupportedPrivacySetting.AllowSuggestedContentInWindowsSettings => TranslationService.GetValue("AllowSuggestedContentInWindowsSettings"),
                SupportedPrivacySetting.AllowWebSearchAppsToShowResults => TranslationService.GetValue("AllowWebSearchAppsToShowResults"),
                _ => string.Empty,
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the incoming value as is, without turning a title string back into a
            // setting.
            return value;
        }
    }
}
