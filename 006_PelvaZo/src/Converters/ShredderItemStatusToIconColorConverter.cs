/*
 * Picks the brush for a shredder item's status icon from application resources. Success gets the
 * success font brush, Error and SuccessWithError share the error font brush, and Cancelled uses
 * the brand icon brush. Pending, ItemInterrupted, unlisted members and values that are not an
 * ItemStatus fall back to the primary font brush.
 */
using PelvaZo.Services.Enums.FileShredder;
using System;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters;

internal class ShredderItemStatusToIconColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is ItemStatus status)
            return status switch
            {
                ItemStatus.Pending => Application.Current.Resources["MB5.Brushes.Font.Primary.OnPrimaryBackground"],
                ItemStatus.Error => Application.Current.Resources["MB5.Brushes.Font.Status.Error.OnPrimaryBackground"],
                ItemStatus.ItemInterrupted => Application.Current.Resources["MB5.Brushes.Font.Primary.OnPrimaryBackground"],
                ItemStatus.Cancelled => Application.Current.Resources["MB5.Brushes.Icon.Status.Brand.OnPrimaryBackground"],
                ItemStatus.Success => Application.Current.Resources["MB5.Brushes.Font.Status.Success.OnPrimaryBackground"],
                ItemStatus.SuccessWithError => Application.Current.Resources["MB5.Brushes.Font.Status.Error.OnPrimaryBackground"],
                _ => Application.Current.Resources["MB5.Brushes.Font.Primary.OnPrimaryBackground"]
            };
        // Reached when the bound value is null or of another type, so the icon keeps the primary
        // color.
        return Application.Current.Resources["MB5.Brushes.Font.Primary.OnPrimaryBackground"];
    }
    public object ConvertBack(object value, Type targetType, object parameter,System.Globalization.CultureInfo culture) => value;
}
