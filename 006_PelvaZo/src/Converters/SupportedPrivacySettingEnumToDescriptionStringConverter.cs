/*
 * Maps a SupportedPrivacySetting to its localized description text. Each translation key is the
 * setting's member name with "Description" appended and is looked up through TranslationService. A
 * value outside the seven listed settings gives an empty string.
 */
using PelvaZo.Services;
using PelvaZo.Services.Enums;
using System.Globalization;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class SupportedPrivacySettingEnumToDescriptionStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The direct unboxing cast throws NullReferenceException when the value is null and
            // InvalidCastException when it is an unrelated type, unlike the converters that
            // pattern-match their input.
            var supportedPrivacySetting = (SupportedPrivacySetting)value;

            return supportedPrivacySetting switch
            {
                SupportedPrivacySetting.AllowAppsToUseAdvertisingId => TranslationService.GetValue("AllowAppsToUseAdvertisingIdDescription"),
                SupportedPrivacySetting.AllowThirdPartyContentOnLockScreen => TranslationService.GetValue("AllowThirdPartyContentOnLockScreenDescription"),
                SupportedPrivacySetting.AllowThirdPartyContentOnStartMenu => TranslationService.GetValue("AllowThirdPartyContentOnStartMenuDescription"),
                SupportedPrivacySetting.AllowDiagnosticData => TranslationService.GetValue("AllowDiagnosticDataDescription"),
                SupportedPrivacySetting.AllowThirdPartyContentInWindowsNotifications => TranslationService.GetValue("AllowThirdPartyContentInWindowsNotificationsDescription"),
                SupportedPrivacySetting.AllowSuggestedContentInWindowsSettings => TranslationService.GetValue("AllowSuggestedContentInWindowsSettingsDescription"),
                SupportedPrivacySetting.AllowWebSearchAppsToShowResults => TranslationService.GetValue("AllowWebSearchAppsToShowResultsDescription"),
                _ => string.Empty,
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is handed back unchanged; no text is mapped back to a setting, so a
            // two-way binding would pass the display value straight to its source.
            return value;
        }
    }
}
