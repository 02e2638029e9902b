/*
 * Produces the localized caption for a history-log entry type, for example the WebsiteBlocked
 * translation for WEBSITE_BLOCK, through TranslationService keys.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class CleanHistoryEnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so the bound value must be this enum type.
            var item = (_CCHistoryLogType)value;
            
            // Log types with no caption here produce an empty string, so the label shows nothing
            // rather than a fallback word.
            string text = item switch
            {
                _CCHistoryLogType.WEBSITE_BLOCK => TranslationService.GetValue("WebsiteBlocked"),
                _CCHistoryLogType.EXPLOIT_BLOCK => TranslationService.GetValue("ExploitBlocked"),
                _CCHistoryLogType.SISLOG_MALWARE => TranslationService.GetValue("MalwareBlocked"),
                _CCHistoryLogType.SISLOG_RANSOMWARE => TranslationService.GetValue("RansomwareBlocked"),
                _CCHistoryLogType.SCAN_REPORT => TranslationService.GetValue("Scanreport"),
                _ => "",
            };
                
            return text;
        }

        /// <summary>
        /// Going back returns the value as given.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }
}
