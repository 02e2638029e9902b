/*
 * Shows an element while a shredder item is Pending or Cancelled and hides it for every other
 * ItemStatus. The two outcomes are settable properties that default to Visible and Hidden, and a
 * value that is not an ItemStatus gives null.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;

[ValueConversion(typeof(bool), typeof(Visibility))]
internal class ShredderItemStatusLoadingToVisibleConverter : IValueConverter
{
    public Visibility TrueValue { get; set; }
    public Visibility FalseValue { get; set; }
    public ShredderItemStatusLoadingToVisibleConverter()
    {
        TrueValue = Visibility.Visible;
        // Hidden keeps the element's layout space, unlike Collapsed.
        FalseValue = Visibility.Hidden;
    }
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is ItemStatus status)
        {
            bool loading = status == ItemStatus.Pending || status == ItemStatus.Cancelled;
            return loading ? TrueValue : FalseValue;
        }
        return null;
    }
    public object ConvertBack(object value, Type targetType, object o,System.Globalization.CultureInfo culture) => null;
}
