/*
 * Picks a background brush from the application resources for a subscription card state. Licensed
 * gets the tertiary brush, Trial and PlusTrial share the warning brush, and Unactivated and
 * Expired share the secondary brush. Free, unknown states and values that are not a
 * SubscriptionCardState all get the primary brush.
 */
using PelvaZo.Enums;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class SubscriptionCardStateToBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is not SubscriptionCardState subscriptionCardState)
            {
                return Application.Current.Resources["MB5.Brushes.Background.Primary"];
            }

            string keyValue = subscriptionCardState switch
            {
                SubscriptionCardState.Licensed => "MB5.Brushes.Background.Tertiary",
                SubscriptionCardState.Trial => "MB5.Brushes.Background.SecondaryWarning",
                SubscriptionCardState.PlusTrial => "MB5.Brushes.Background.SecondaryWarning",
                SubscriptionCardState.Unactivated => "MB5.Brushes.Background.Secondary",
                SubscriptionCardState.Expired => "MB5.Brushes.Background.Secondary",
                SubscriptionCardState.Free => "MB5.Brushes.Background.Primary",
                _ => "MB5.Brushes.Background.Primary",
            };

            // If indexing the resources throws, the primary background key is read instead, so
            // that key must exist for the fallback to return a brush.
            try
            {
                return Application.Current.Resources[keyValue];
            }
            catch
            {
                return Application.Current.Resources["MB5.Brushes.Background.Primary"];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
