/*
 * Translates a history action code, stored as a string, into localized text. Each known code picks
 * a TranslationService key, mostly its capitalized form; "failed" becomes "RemovalFailed", and the
 * two reboot actions use hyphenated keys. ConvertBack returns the value as it is.
 */
using PelvaZo.Services;
using System;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class HistoryActionStringToStringConverter : IValueConverter
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "Blocked" or a null value gives
        /// "UnknownAction", while a non-string value throws on the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            (string)value switch
            {
                "quarantined" => TranslationService.GetValue("Quarantined"),
                "replaced" => TranslationService.GetValue("Replaced"),
                "failed" => TranslationService.GetValue("RemovalFailed"),
                "noActionByUser" => TranslationService.GetValue("NoActionByUser"),
                "replaceOnReboot" => TranslationService.GetValue("Replace-on-Reboot"),
                "deleteOnReboot" => TranslationService.GetValue("Delete-on-Reboot"),
                "whitelisted" => TranslationService.GetValue("Whitelisted"),
                "blocked" => TranslationService.GetValue("Blocked"),
                "blockedwebsite" => TranslationService.GetValue("BlockedWebsite"),
                "blockedRDP" => TranslationService.GetValue("BlockedRDP"),
                "unquarantined" => TranslationService.GetValue("Unquarantined"),
                _ => TranslationService.GetValue("UnknownAction")
            };

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;

    }
}
