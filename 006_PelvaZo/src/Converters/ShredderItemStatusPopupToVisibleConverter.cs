/*
 * Shows an element once a shredder item ends as Success or SuccessWithError and hides it
 * otherwise. It uses the settable TrueValue and FalseValue, which default to Visible and Hidden.
 * Values that are not an ItemStatus give null, and ConvertBack returns null.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;

[ValueConversion(typeof(bool), typeof(Visibility))]
internal class ShredderItemStatusPopupToVisibleConverter: IValueConverter
{
    public Visibility TrueValue { get; set; }
    public Visibility FalseValue { get; set; }
    public ShredderItemStatusPopupToVisibleConverter()
    {
        TrueValue = Visibility.Visible;
        FalseValue = Visibility.Hidden;
    }
    public object Convert(object value, Type targetType, object parameter,System.Globalization.CultureInfo culture)
    {
        if (value is ItemStatus status)
        {
            bool popup = status == ItemStatus.Success || status == ItemStatus.SuccessWithError;
            return popup ? TrueValue : FalseValue;
        }
        return null;
    }
    public object ConvertBack(object value, Type targetType, object o, System.Globalization.CultureInfo culture) => null;
}
