/*
 * Selects one of two card styles from the application resources using only the first bound value.
 * NotInteractable picks the not-interactable style. Every other state, or a first value that is
 * not a TrustedAdvisorCardState, picks the interactable style.
 */
using PelvaZo.Core.SecurityAdvisorEnums;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class TrustedAdvisorCardStateToStyleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any further bound values are ignored, and an empty values array makes this index
            // throw IndexOutOfRangeException.
            var cardState = values[0] is TrustedAdvisorCardState state ? state : TrustedAdvisorCardState.Interactable;

            return cardState == TrustedAdvisorCardState.NotInteractable
                ? (Style)Application.Current.Resources["TrustedAdvisorCurrentDeviceCardStyleNotInteractable"]
                : (Style)Application.Current.Resources["TrustedAdvisorCurrentDeviceCardStyleInteractable"];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
