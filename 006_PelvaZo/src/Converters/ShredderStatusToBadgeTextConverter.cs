/*
 * Supplies the localized label for the shredder status badge through TranslationService, using one
 * key per status. Ready, unlisted members and values that are not a ShredderStatus give an empty
 * string, so an idle shredder shows no badge text. ConvertBack returns the value unchanged.
 */
using PelvaZo.Services;
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows.Data;

namespace PelvaZo.Converters;

internal class ShredderStatusToBadgeTextConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) 
    {
        // Pausing and Paused get distinct text keys, even though the badge color converters give
        // both the neutral brush.
        if (value is ShredderStatus status)
            return status switch
            {
                ShredderStatus.Ready => string.Empty,
                ShredderStatus.Running => TranslationService.GetValue("ShredBadgeInProgress"),
                ShredderStatus.Pausing => TranslationService.GetValue("ShredBadgePausing"),
                ShredderStatus.Paused => TranslationService.GetValue("ShredBadgePaused"),
                ShredderStatus.Complete => TranslationService.GetValue("ShredBadgeComplete"),
                ShredderStatus.Interrupted => TranslationService.GetValue("ShredBadgeInterruped"),
                ShredderStatus.Cancelled => TranslationService.GetValue("ShredBadgeCancelled"),
                ShredderStatus.CompleteWithErrors => TranslationService.GetValue("ShredBadgeCompletedWithErrors"),
                _ => string.Empty
            };
        return string.Empty;
    }
    public object ConvertBack(object value, Type targetType, object parameter,System.Globalization.CultureInfo culture) => value;
}
