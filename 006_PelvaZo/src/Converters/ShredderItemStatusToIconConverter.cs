/*
 * Chooses the icon resource for a shredder item's status: a check mark for Success and a warning
 * for Error and SuccessWithError. "IconEmpty" is used for Pending, ItemInterrupted, Cancelled,
 * unlisted members and values that are not an ItemStatus.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;
internal class ShredderItemStatusToIconConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter,System.Globalization.CultureInfo culture) 
    {
        if (value is ItemStatus status)
            return status switch
            {
                ItemStatus.Pending => Application.Current.Resources["IconEmpty"],
                ItemStatus.Error => Application.Current.Resources["IconWarning"],
                ItemStatus.ItemInterrupted => Application.Current.Resources["IconEmpty"],
                ItemStatus.Cancelled => Application.Current.Resources["IconEmpty"],
                ItemStatus.Success => Application.Current.Resources["IconCheckMark"],
                ItemStatus.SuccessWithError => Application.Current.Resources["IconWarning"],
                _ => Application.Current.Resources["IconEmpty"]
            };
        // A null or non-ItemStatus binding value shows the empty icon rather than throwing.
        return Application.Current.Resources["IconEmpty"];
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
}
