/*
 * Chooses a text brush from the application resources for a subscription card state, so that the
 * text reads well on the card's background. Licensed gets the on-tertiary font brush, and Trial
 * and PlusTrial get the on-warning one. Unactivated and Expired fall to the on-primary brush even
 * though the background converter gives them the secondary background.
 */
using PelvaZo.Enums;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class SubscriptionCardStateToForegroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not SubscriptionCardState subscriptionCardState)
            {
                return Application.Current.Resources["MB5.Brushes.Font.Primary.OnPrimaryBackground"];
            }

            string keyValue = subscriptionCardState switch
            {
                SubscriptionCardState.Licensed => "MB5.Brushes.Font.Primary.OnTertiaryBackground",
                SubscriptionCardState.Trial => "MB5.Brushes.Font.Primary.OnSecondaryWarningBackground",
                SubscriptionCardState.PlusTrial => "MB5.Brushes.Font.Primary.OnSecondaryWarningBackground",
                _ => "MB5.Brushes.Font.Primary.OnPrimaryBackground",
            };

            // A throwing lookup falls back to the on-primary font key, which is also the default
            // for non-state values.
            try
            {
                return Application.Current.Resources[keyValue];
            }
            catch
            {
                return Application.Current.Resources["MB5.Brushes.Font.Primary.OnPrimaryBackground"];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
