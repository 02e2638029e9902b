/*
 * Hides an element while the shredder is Ready and shows it for every other ShredderStatus, so it
 * stays visible during a run and after one ends. Values that are not a ShredderStatus give null.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;

[ValueConversion(typeof(bool), typeof(Visibility))]
internal class ShredderStatusProgressToVisibleConverter : IValueConverter
{
    public Visibility TrueValue { get; set; }
    public Visibility FalseValue { get; set; }
    public ShredderStatusProgressToVisibleConverter()
    {
        TrueValue = Visibility.Visible;
        FalseValue = Visibility.Hidden;
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is ShredderStatus status) {
            // The mapping is inverted: Ready returns FalseValue, which is Hidden by default, while
            // Paused or Complete, for example, return TrueValue.
            return status == ShredderStatus.Ready ?
                FalseValue 
                : TrueValue;
        }
        return null;
    }
    public object ConvertBack(object value, Type targetType, object o, System.Globalization.CultureInfo culture) => null;
}
