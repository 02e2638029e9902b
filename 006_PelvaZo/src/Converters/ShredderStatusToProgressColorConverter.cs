/*
 * Selects the progress brush for a shredder status from application resources. Running gets
 * "MB5.Brushes.Brand", Complete the success brush, Cancelled the warning brush, and Interrupted
 * and CompleteWithErrors the error brush. Ready, Pausing, Paused, unlisted members and non-status
 * values get "MB5.Brushes.Neutral70_Neutral100". The grouping matches the badge converters, except
 * that Running uses the brand brush here rather than an info one.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;

internal class ShredderStatusToProgressColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is ShredderStatus status)
            return status switch
            {
                ShredderStatus.Ready => Application.Current.Resources["MB5.Brushes.Neutral70_Neutral100"],
                ShredderStatus.Running => Application.Current.Resources["MB5.Brushes.Brand"],
                ShredderStatus.Pausing => Application.Current.Resources["MB5.Brushes.Neutral70_Neutral100"],
                ShredderStatus.Paused => Application.Current.Resources["MB5.Brushes.Neutral70_Neutral100"],
                ShredderStatus.Complete => Application.Current.Resources["MB5.Brushes.Success"],
                ShredderStatus.Interrupted => Application.Current.Resources["MB5.Brushes.Error"],
                ShredderStatus.Cancelled => Application.Current.Resources["MB5.Brushes.Warning"],
                ShredderStatus.CompleteWithErrors => Application.Current.Resources["MB5.Brushes.Error"],
                _ => Application.Current.Resources["MB5.Brushes.Neutral70_Neutral100"]
            };
        // Null values and values of other types get the neutral brush too.
        return Application.Current.Resources["MB5.Brushes.Neutral70_Neutral100"];
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
}
