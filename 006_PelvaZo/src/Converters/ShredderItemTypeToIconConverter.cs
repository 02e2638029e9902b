/*
 * Selects "IconFolder" for folder items and "IconFileStyle" for everything else, including File,
 * unlisted ItemType members and values that are not an ItemType.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;
internal class ShredderItemTypeToIconConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) 
    {
        if (value is ItemType type)
            return type switch
            {
                ItemType.File => Application.Current.Resources["IconFileStyle"],
                ItemType.Folder => Application.Current.Resources["IconFolder"],
                _ => Application.Current.Resources["IconFileStyle"]
            };
        return Application.Current.Resources["IconFileStyle"];
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
}
