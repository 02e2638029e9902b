/*
 * Turns a string into a Visibility: null or empty gives EmptyValue, and anything else gives
 * NonEmptyValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class EmptyStringToVisibilityConverter : IValueConverter
    {
        public Visibility NonEmptyValue { get; set; }
        public Visibility EmptyValue { get; set; }

        /// <summary>
        /// By default non-empty text is shown and empty text is collapsed. Both properties can be
        /// set where the converter is declared, for example EmptyValue=Visible to show a
        /// placeholder only when the text is empty.
        /// </summary>
        public EmptyStringToVisibilityConverter()
        {
            NonEmptyValue = Visibility.Visible;
            EmptyValue = Visibility.Collapsed;
        }

        /// <summary>
        /// The cast throws for any non-null value that is not a string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.IsNullOrEmpty((string)value) ? EmptyValue : NonEmptyValue;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }
}
