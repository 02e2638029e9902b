/*
 * Chooses the localized description for the shredder's current status, with one TranslationService
 * key per ShredderStatus. The Ready key "ShredderPageDescription" also serves as the default, used
 * for unlisted members and for values that are null or not a ShredderStatus. CompleteWithErrors
 * maps to "ShredderPageErrorDescription".
 */
using PelvaZo.Services;
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows.Data;

namespace PelvaZo.Converters;
internal class ShredderStatusToDescriptionConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is ShredderStatus status)
            return status switch
            {
                ShredderStatus.Ready => TranslationService.GetValue("ShredderPageDescription"),
                ShredderStatus.Running => TranslationService.GetValue("ShredderPageInProgressDescription"),
                ShredderStatus.Pausing => TranslationService.GetValue("ShredderPagePausingDescription"),
                ShredderStatus.Paused => TranslationService.GetValue("ShredderPagePausedDescription"),
                ShredderStatus.Complete => TranslationService.GetValue("ShredderPageCompleteDescription"),
                ShredderStatus.Interrupted => TranslationService.GetValue("ShredderPageInterruptedDescription"),
                ShredderStatus.Cancelled => TranslationService.GetValue("ShredderPageCancelledDescription"),
                ShredderStatus.CompleteWithErrors => TranslationService.GetValue("ShredderPageErrorDescription"),
                _ => TranslationService.GetValue("ShredderPageDescription")
            };
        // Reached for null or non-ShredderStatus values; the page then reads as it does in the
        // Ready state.
        return TranslationService.GetValue("ShredderPageDescription");
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
}
