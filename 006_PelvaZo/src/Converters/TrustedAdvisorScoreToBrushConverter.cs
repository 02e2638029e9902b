using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace PelvaZo.Converters
{
    /// <summary>
    /// Only double values are handled. Other input and scores above 100 give no brush.
    /// </summary>
    public class TrustedAdvisorScoreToBrushConverter : IValueConverter
    {
        public object? Convert(object value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is double score)
            {
                if (score > 100)
                {
                    return null;
                }
                else
                {
                    // Scores up to 69 and from just above 69 to 90 use fixed colours, and anything
                    // else uses the Success40 resource, which must be a Color, not a brush.
                    var mediaColor = score switch
                    {
                        <= 69 => Color.FromRgb(0x15, 0x9F, 0xEC), // This is the accent20 color, is hard-coded because if only two colors are needed they could be inverted
                        > 69 and <= 90 => Color.FromRgb(0x2F, 0xA4, 0x9D),
                        _ => (Color)Application.Current.Resources["MB.Colors.Success40"] // this is the Success40
                    };

                    return new SolidColorBrush(mediaColor);
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
