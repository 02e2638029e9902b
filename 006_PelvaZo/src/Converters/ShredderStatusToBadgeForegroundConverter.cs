/*
 * Picks the text brush for a shredder status badge, with the same grouping as the background
 * converter: info for Running, success for Complete, warning for Cancelled, error for Interrupted
 * and CompleteWithErrors, and neutral for Ready, Pausing, Paused and anything else.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;

internal class ShredderStatusToBadgeForegroundConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Keys here end in ".Text" where the background converter's keys end in ".Background".
        // Changing a status's color family here without the same change there would put text of
        // one family on a background of another.
        if (value is ShredderStatus status)
            return status switch
            {
                ShredderStatus.Ready => Application.Current.Resources["MB5.Brushes.Badges.Neutral.Text"],
                ShredderStatus.Running => Application.Current.Resources["MB5.Brushes.Badges.Info.Text"],
                ShredderStatus.Pausing => Application.Current.Resources["MB5.Brushes.Badges.Neutral.Text"],
                ShredderStatus.Paused => Application.Current.Resources["MB5.Brushes.Badges.Neutral.Text"],
                ShredderStatus.Complete => Application.Current.Resources["MB5.Brushes.Badges.Success.Text"],
                ShredderStatus.Interrupted => Application.Current.Resources["MB5.Brushes.Badges.Error.Text"],
                ShredderStatus.Cancelled => Application.Current.Resources["MB5.Brushes.Badges.Warning.Text"],
                ShredderStatus.CompleteWithErrors => Application.Current.Resources["MB5.Brushes.Badges.Error.Text"],
                _ => Application.Current.Resources["MB5.Brushes.Badges.Neutral.Text"]
            };
        return Application.Current.Resources["MB5.Brushes.Badges.Neutral.Text"];
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
}
