/*
 * Maps a personal-information category to an icon object from the application's resources for WPF
 * bindings; several categories share one icon, and unmapped or non-category values fall back to
 * the star icon.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using PelvaZo.Core.Identity;

namespace PelvaZo.Converters;

public class IdentityPersonalInformationCategoryToIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Resources are looked up from the running application on every call; nothing is cached
        // between conversions.
        var resources = Application.Current.Resources;

        // Categories are grouped, so Birthday and Anniversary both give the cake icon, and
        // Passport, Education, SSN and Illness all give the document icon.
        if (value is IdentityPersonalInformationCategory category)
            return category switch
            {
                IdentityPersonalInformationCategory.Address => resources["IconAddress"],
                IdentityPersonalInformationCategory.Birthday or IdentityPersonalInformationCategory.Anniversary =>
                    resources["IconCake"],
                IdentityPersonalInformationCategory.DriversLicence => resources["IconCar"],
                IdentityPersonalInformationCategory.CreditCard => resources["IconCreditCard"],
                IdentityPersonalInformationCategory.Child => resources["IconBaby"],
                IdentityPersonalInformationCategory.Income or IdentityPersonalInformationCategory.CustomFinancial =>
                    resources["IconDollar"],
                IdentityPersonalInformationCategory.PhoneNumber => resources["IconPhone"],
                IdentityPersonalInformationCategory.PassportNumber or IdentityPersonalInformationCategory.Education
                    or IdentityPersonalInformationCategory.SSN or IdentityPersonalInformationCategory.Illness => resources[
                    "IconDocument"],
                IdentityPersonalInformationCategory.Email => resources["IconEmail"],
                IdentityPersonalInformationCategory.Password => resources["IconPassword"],
                _ => resources["IconStar"]
            };
        // Null or any non-category input gets the same star fallback as an unmapped category.
        return resources["IconStar"];
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Conversion is one-way; a two-way binding would throw here when the target pushes a value
        // back.
        throw new NotImplementedException();
    }
}
