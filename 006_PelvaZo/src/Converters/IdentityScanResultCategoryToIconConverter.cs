/*
 * Picks an icon object from the application's resources for each identity scan result category in
 * a WPF binding, with the star icon as fallback, covering the same five categories as the label
 * converter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using PelvaZo.Core.Identity;

namespace PelvaZo.Converters;

public class IdentityScanResultCategoryToIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var resources = Application.Current.Resources;

        // Each of the five named categories has its own resource key; any other enum value, null
        // or non-enum input yields the star icon.
        if (value is IdentityScanResultCategoryName type)
            return type switch
            {
                IdentityScanResultCategoryName.DataBreach => resources["IconDataBreaches"],
                IdentityScanResultCategoryName.SSN => resources["IconSsnData"],
                IdentityScanResultCategoryName.Password => resources["IconPasswords"],
                IdentityScanResultCategoryName.PersonalInformation => resources["IconPersonalInformation"],
                IdentityScanResultCategoryName.Account => resources["IconAccounts"],
                _ => resources["IconStar"]
            };

        return resources["IconStar"];
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
