/*
 * Maps a short color name on a Border to a keyed banner background brush and applies it as a
 * resource reference. The name is applied whenever the property changes and again when the
 * behavior attaches.
 */
using System.Windows;
using System.Windows.Controls;

using Microsoft.Xaml.Behaviors;

namespace PelvaZo.Behaviors
{
    internal class IrisNotificationBannerColorBehavior : Behavior<Border>
    {
        /// <summary>
        /// The change callback applies the brush immediately; before attachment AssociatedObject is
        /// null, so that call has no effect.
        /// </summary>
        public static readonly DependencyProperty IrisBannerColorProperty =
            DependencyProperty.Register("IrisBannerColor", typeof(string), typeof(IrisNotificationBannerColorBehavior),
                new PropertyMetadata((s, e) => ((IrisNotificationBannerColorBehavior)s).SetBannerColor(e.NewValue as string)));

        public string IrisBannerColor
        {
            get { return (string)GetValue(IrisBannerColorProperty); }
            set { SetValue(IrisBannerColorProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // Applies the current value here, because a value set before attachment was dropped by
            // the null AssociatedObject.
            SetBannerColor(IrisBannerColor);
        }

        private void SetBannerColor(string? irisBannerColor)
        {
            // Matching is exact and case-sensitive; null or any unrecognized name, such as "Red"
            // or "Blue", falls back to the amber brush.
            string irisColor = irisBannerColor switch
            {
                "amber"  => "MB.Brushes.Banner.Background.Amber",  
                "purple" => "MB.Brushes.Banner.Background.Purple",
                "blue"   => "MB.Brushes.Banner.Background.Blue",   
                "green"  => "MB.Brushes.Banner.Background.Green",  
                "pink"   => "MB.Brushes.Banner.Background.Pink",   
                "gray"   => "MB.Brushes.Banner.Background.Gray",
                
                _ => "MB.Brushes.Banner.Background.Amber"
            };

            // The background is bound to the resource key, not copied, so it follows any later
            // replacement of that brush in the resource tree.
            AssociatedObject?.SetResourceReference(Border.BackgroundProperty, irisColor);
        }
    }   // end class IrisNotificationBannerColorBehavior
}   // end namespace PelvaZo.Behaviors
