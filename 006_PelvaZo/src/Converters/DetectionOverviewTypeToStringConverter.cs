/*
 * Gives the localized label for a detection category by mapping each DetectionOverviewType member
 * to a translation key and reading it from TranslationService.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PelvaZo.Enums;
using PelvaZo.Services;

namespace PelvaZo.Converters
{
    public class DetectionOverviewTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-enum values and members missing from the switch both give an empty string. Keys
            // do not always match member names: Pups reads PUPs, Pum reads PUM and TrackersAndAds
            // reads AdsAndTrackers.
            string returnString =
            value is DetectionOverviewType type ?
            type switch
            {
                DetectionOverviewType.MalwareAndPup => TranslationService.GetValue("MalwareAndPup"),
                DetectionOverviewType.Malware => TranslationService.GetValue("Malware"),
                DetectionOverviewType.Pups => TranslationService.GetValue("PUPs"),
                DetectionOverviewType.WebProtection => TranslationService.GetValue("WebProtection"),
                DetectionOverviewType.Ransomware => TranslationService.GetValue("Ransomware"),
                DetectionOverviewType.Exploits => TranslationService.GetValue("Exploits"),
                DetectionOverviewType.Pum => TranslationService.GetValue("PUM"),
                DetectionOverviewType.Scam => TranslationService.GetValue("Scam"),
                DetectionOverviewType.TrackersAndAds => TranslationService.GetValue("AdsAndTrackers"),
                _ => string.Empty
            }
            : string.Empty;

            return returnString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
