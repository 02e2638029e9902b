/*
 * Converts detection categories into SolidColorBrushes and accepts either a single category or a
 * sequence of them. Colors come mostly from named application resources, with two fixed RGB
 * values. Every path ends in a brush, which is black when nothing usable is found.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Draberia.UI.Controls;
using PelvaZo.Enums;

namespace PelvaZo.Converters
{
    public class DetectionOverviewTypeToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var defaultColor = Colors.Black;
            
            // A sequence yields a lazily evaluated sequence of brushes, one per category and in
            // the same order. Any other value, null included, yields a black brush.
            return value switch
            {
                DetectionOverviewType type => MapTypeToColor(type, defaultColor),
                IEnumerable<DetectionOverviewType> types => types
                    .Select(type => MapTypeToColor(type, defaultColor))
                    .Cast<SolidColorBrush>(),
                _ => new SolidColorBrush(defaultColor)
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();

        /// <summary>
        /// Returns object so that the switch can mix resource lookups, which are typed object, with
        /// Color values.
        /// </summary>
        private static object MapTypeToColor(DetectionOverviewType detectionOverviewType, Color defaultColor)
        {
            var color = detectionOverviewType switch
            {
                DetectionOverviewType.MalwareAndPup => Application.Current.Resources["MB.Colors.Error70"],
                DetectionOverviewType.Malware       => Application.Current.Resources["MB.Colors.Error70"],
                DetectionOverviewType.Pups          => Application.Current.Resources["MB.Colors.Brand60"],
                DetectionOverviewType.WebProtection => Application.Current.Resources["MB.Colors.Brand70"],
                DetectionOverviewType.Ransomware    => Application.Current.Resources["MB.Colors.Warning70"],
                DetectionOverviewType.Exploits      => Application.Current.Resources["MB.Colors.Neutral70"],
                DetectionOverviewType.Pum           => Color.FromRgb(57, 194, 234),
                DetectionOverviewType.Scam          => Color.FromRgb(214, 126, 243),
                DetectionOverviewType.TrackersAndAds => Application.Current.Resources["MB.Colors.Brand60"],
                _ => defaultColor
            };

            // Only a result that is a Color becomes that brush. A missing resource (null) or a
            // resource of another type falls back to the default color, which is black here.
            return color is Color c ? new SolidColorBrush(c) : new SolidColorBrush(defaultColor);
        }
    }
}
