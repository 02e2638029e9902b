/*
 * Turns an identity scan result category into a localized label by asking TranslationService for a
 * fixed key per category; unmapped values and non-category inputs give an empty string rather than
 * null, so bound text shows blank.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PelvaZo.Core.Identity;
using PelvaZo.Services;

namespace PelvaZo.Converters;

public class IdentityScanResultCategoryTranslationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The lookup keys differ from the enum names, e.g. SSN uses the key Ssn and DataBreach
        // uses DataBreaches.
        if (value is IdentityScanResultCategoryName type)
            return type switch
            {
                IdentityScanResultCategoryName.DataBreach => TranslationService.GetValue("DataBreaches"),
                IdentityScanResultCategoryName.SSN => TranslationService.GetValue("Ssn"),
                IdentityScanResultCategoryName.Password => TranslationService.GetValue("Passwords"),
                IdentityScanResultCategoryName.PersonalInformation => TranslationService.GetValue("PersonalInformation"),
                IdentityScanResultCategoryName.Account => TranslationService.GetValue("Accounts"),
                _ => string.Empty
            };

        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
