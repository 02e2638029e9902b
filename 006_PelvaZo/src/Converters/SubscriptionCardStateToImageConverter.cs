/*
 * Maps a subscription card state to an image resource. Licensed has its own image, Trial and
 * PlusTrial share one, and Free, Unactivated, Expired and any unknown state share the deactivated
 * image. Unlike the brush converters, this one falls back to DependencyProperty.UnsetValue, which
 * tells the WPF binding to use its FallbackValue or the property's default.
 */
using PelvaZo.Enums;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class SubscriptionCardStateToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not SubscriptionCardState subscriptionCardState)
            {
                return DependencyProperty.UnsetValue;
            }

            string keyValue = subscriptionCardState switch
            {
                SubscriptionCardState.Licensed => "MB5.Image.MySubscription.Licensed",
                SubscriptionCardState.Trial => "MB5.Image.MySubscription.Trial",
                SubscriptionCardState.PlusTrial => "MB5.Image.MySubscription.Trial",
                SubscriptionCardState.Free => "MB5.Image.MySubscription.Deactivated",
                SubscriptionCardState.Unactivated => "MB5.Image.MySubscription.Deactivated",
                SubscriptionCardState.Expired => "MB5.Image.MySubscription.Deactivated",
                _ => "MB5.Image.MySubscription.Deactivated",
            };

            // No image resource is tried as a fallback here, so when the lookup throws, the
            // binding itself decides what is shown.
            try
            {
                return Application.Current.Resources[keyValue];
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
