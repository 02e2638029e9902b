/*
 * Maps a WindowsScriptCategory to an icon resource from Application.Current.Resources. Each of the
 * seven named categories has its own icon key, and any other enum value gets IconSettings. Input
 * that is not a WindowsScriptCategory, null included, yields null. ConvertBack always returns
 * null.
 */
using PelvaZo.Core;
using PelvaZo.Services;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class WindowsScriptCategoryEnumToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            WindowsScriptCategory e;

            if (value is WindowsScriptCategory)
            {
                e = (WindowsScriptCategory)value;
            }
            else
            {
                // Returning null leaves the bound target without an icon rather than showing the
                // IconSettings fallback.
                return null;
            }

            // The dictionary is read on each call rather than cached.
            ResourceDictionary resourceDict = Application.Current.Resources;

            return e switch
            {
                WindowsScriptCategory.Troubleshooting => resourceDict["IconWrench"],
                WindowsScriptCategory.Malware => resourceDict["IconDelete"],
                WindowsScriptCategory.Privacy => resourceDict["IconEye"],
                WindowsScriptCategory.Network => resourceDict["IconWifiOffline"],
                WindowsScriptCategory.Gaming => resourceDict["IconGamepad"],
                WindowsScriptCategory.Performance => resourceDict["IconSpeed"],
                WindowsScriptCategory.Administrative => resourceDict["IconGears"],
                _ => resourceDict["IconSettings"]
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
