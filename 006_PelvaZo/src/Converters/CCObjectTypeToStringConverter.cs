/*
 * Turns a protection-object type into display text by mapping each known enum member to a
 * translation key and reading its string from TranslationService.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class CCObjectTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is cast with no type check, so the binding must supply this enum; members
            // not listed here show the translation for Unspecified.
            string text = ((_CCObjectType)value) switch
            {
                _CCObjectType.OT_MODULE => TranslationService.GetValue("Module"),
                _CCObjectType.OT_FOLDER => TranslationService.GetValue("Folder"),
                _CCObjectType.OT_FILE => TranslationService.GetValue("File"),
                _CCObjectType.OT_PROCESS => TranslationService.GetValue("Process"),
                _CCObjectType.OT_REGKEY => TranslationService.GetValue("RegistryKey"),
                _CCObjectType.OT_REGVALUE => TranslationService.GetValue("RegistryValue"),
                _CCObjectType.OT_PHYSICAL_SECTOR => TranslationService.GetValue("PhysicalSector"),
                _CCObjectType.OT_WMI => TranslationService.GetValue("WMI"),
                _CCObjectType.OT_ADS => TranslationService.GetValue("ADS"),
                _ => TranslationService.GetValue("Unspecified"),
            };

            return text;
        }

        /// <summary>
        /// Going back returns the incoming value unchanged; the text is never parsed back into an
        /// enum.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }
}
