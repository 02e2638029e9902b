/*
 * Translates the detection-type strings carried in detection data into localized labels through
 * TranslationService.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PelvaZo.Services;

namespace PelvaZo.Converters
{
    public class DetectionTypeStringToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Matching is exact and case-sensitive, so "File", "regkey" or null all fall to
            // Unspecified. Some keys are renamed: "module" reads ProcessModule and "ADS" reads
            // DataStream.
            string detectionType = (string)value switch
            {
                "file" => TranslationService.GetValue("File"),
                "folder" => TranslationService.GetValue("Folder"),
                "regKey" => TranslationService.GetValue("RegistryKey"),
                "regValue" => TranslationService.GetValue("RegistryValue"),
                "regData" => TranslationService.GetValue("RegistryData"),
                "physicalSector" => TranslationService.GetValue("PhysicalSector"),
                "process" => TranslationService.GetValue("Process"),
                "module" => TranslationService.GetValue("ProcessModule"),
                "ADS" => TranslationService.GetValue("DataStream"),
                "WMI" => TranslationService.GetValue("WMI"),
                _ => TranslationService.GetValue("Unspecified"),
            };
            return detectionType;
        }

        /// <summary>
        /// Going back passes the value through unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }
}
