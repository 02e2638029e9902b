/*
 * Turns an application family value into a localized display label for WPF bindings, looking each
 * label up by key in TranslationService; ConvertBack hands the value back unchanged.
 */
using System.Globalization;
using System.Windows.Data;
using PelvaZo.Services;
using Draberia.Protection.Interop;

namespace PelvaZo.Converters;

public class AEFamilyTypeToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null, or any value that is not a family id, yields an empty label instead of an
        // exception, and so does a family id not listed in the switch below.
        if (value is not _AeAppFamilyId aeAppFamilyId)
        {
            return string.Empty;
        }

        return aeAppFamilyId switch
        {
            _AeAppFamilyId.AeFamilyIdBrowser => TranslationService.GetValue("Browsers"),
            _AeAppFamilyId.AeFamilyIdChromeBasedBrowser => TranslationService.GetValue("ChromeBasedBrowsers"),
            _AeAppFamilyId.AeFamilyIdMediaPlayer => TranslationService.GetValue("MediaPlayers"),
            _AeAppFamilyId.AeFamilyIdMsOffice => TranslationService.GetValue("MSOffice"),
            _AeAppFamilyId.AeFamilyIdPdfReader => TranslationService.GetValue("PDFReaders"),
            _AeAppFamilyId.AeFamilyIdOther => TranslationService.GetValue("Other"),
            _ => string.Empty
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
}
