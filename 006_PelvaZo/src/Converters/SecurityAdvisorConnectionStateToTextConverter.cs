/*
 * Turns a ConnectionState binding value into localized text for display. ConnectionError and
 * NoInternet each map to a fixed translation key read through TranslationService; every other
 * state gives an empty string, and so does a value that is not a ConnectionState.
 */
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Services;
using System.Globalization;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class SecurityAdvisorConnectionStateToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or wrongly typed value fails the pattern match, so the binding shows nothing
            // instead of throwing.
            if (value is not ConnectionState connectionState)
            {
                return string.Empty;
            }

            return connectionState switch
            {
                ConnectionState.ConnectionError => TranslationService.GetValue("ConnectionError"),
                ConnectionState.NoInternet => TranslationService.GetValue("NoInternetConnection"),
                _ => string.Empty,
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
