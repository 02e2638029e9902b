/*
 * Turns a bound file path into a WPF image of the icon the shell associates with that file,
 * passing it through a PNG held in memory. A non-string value, a missing file or any exception
 * gives the "MB.Image.NoItemsAdded" application resource instead.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace PelvaZo.Converters;

public class FilePathToIconImageConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) 
    {
        if(value is string path && File.Exists(path))
        {
            try
            {
                using var icon = Icon.ExtractAssociatedIcon(path);
                using var ms = new MemoryStream();
                icon.ToBitmap().Save(ms, ImageFormat.Png);
                // Save leaves the stream positioned at its end, so it is rewound for the decoder
                // to read the PNG from the start.
                ms.Position = 0;
                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = ms;
                // OnLoad decodes the whole image during EndInit, so the stream can be disposed
                // when the method returns.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                return bitmapImage;
            }
            catch
            {
            }
        }

        return Application.Current.Resources["MB.Image.NoItemsAdded"];
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw null;
}
