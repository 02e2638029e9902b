/*
 * Picks a badge background brush from application resources by shredder status. Running uses the
 * info brush, Complete the success brush, Cancelled the warning brush, and Interrupted and
 * CompleteWithErrors the error brush. Ready, Pausing, Paused, unlisted members and non-status
 * values fall back to neutral. The grouping matches the text brushes chosen by the foreground
 * converter, so using the two together keeps a badge's text and background in the same color
 * family.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;

internal class ShredderStatusToBadgeBackgroundConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is ShredderStatus status)
            return status switch
            {
                ShredderStatus.Ready => Application.Current.Resources["MB5.Brushes.Badges.Neutral.Background"],
                ShredderStatus.Running => Application.Current.Resources["MB5.Brushes.Badges.Info.Background"],
                ShredderStatus.Pausing => Application.Current.Resources["MB5.Brushes.Badges.Neutral.Background"],
                ShredderStatus.Paused => Application.Current.Resources["MB5.Brushes.Badges.Neutral.Background"],
                ShredderStatus.Complete => Application.Current.Resources["MB5.Brushes.Badges.Success.Background"],
                ShredderStatus.Interrupted => Application.Current.Resources["MB5.Brushes.Badges.Error.Background"],
                ShredderStatus.Cancelled => Application.Current.Resources["MB5.Brushes.Badges.Warning.Background"],
                ShredderStatus.CompleteWithErrors => Application.Current.Resources["MB5.Brushes.Badges.Error.Background"],
                _ => Application.Current.Resources["MB5.Brushes.Badges.Neutral.Background"]
            };
        // A null or non-ShredderStatus value still gets the neutral background.
        return Application.Current.Resources["MB5.Brushes.Badges.Neutral.Background"];
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
}
