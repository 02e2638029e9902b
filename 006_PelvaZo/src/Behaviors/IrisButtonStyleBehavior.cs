/*
 * Maps a short style name on a button to a keyed Style resource and applies it as a resource
 * reference. The name is applied whenever the property changes and again when the behavior
 * attaches.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

using Microsoft.Xaml.Behaviors;

namespace PelvaZo.Behaviors
{
    internal class IrisButtonStyleBehavior : Behavior<ButtonBase>
    {
        /// <summary>
        /// The change callback applies the style immediately; before attachment AssociatedObject is
        /// null, so that call has no effect.
        /// </summary>
        public static readonly DependencyProperty IrisCtaStyleNameProperty =
            DependencyProperty.Register("IrisCtaStyleName", typeof(string), typeof(IrisButtonStyleBehavior),
                new PropertyMetadata((s, e) => ((IrisButtonStyleBehavior)s).SetButtonStyle(e.NewValue as string)));

        // IrisCtaStyleName mapping
        public string IrisCtaStyleName
        {
            get { return (string)GetValue(IrisCtaStyleNameProperty); }
            set { SetValue(IrisCtaStyleNameProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // Applies the current value here, because a value set before attachment was dropped by
            // the null AssociatedObject.
            SetButtonStyle(IrisCtaStyleName);
        }

        private void SetButtonStyle(string? irisCtaStyleName)
        {
            // Matching is exact and case-sensitive; null or any unrecognized name, such as
            // "Primary", falls back to MB.Button.Primary.
            string irisStyle = irisCtaStyleName switch
            {
                "primary"           => "MB.Button.Primary",    
                "secondary"         => "MB.Button.Secondary", 
                "tertiary"          => "MB.Button.Tertiary",  
                "primary_highlight" => "MB.Button.Action",
                "tertiary_highlight"=> "MB.Button.Link",     

                _ => "MB.Button.Primary"
            };

            // SetResourceReference looks the key up in the resource tree and keeps following that
            // resource if it is replaced later.
            AssociatedObject?.SetResourceReference(FrameworkElement.StyleProperty, irisStyle);

        }
    }   // end class IrisButtonStyleBehavior
}   // end namespace PelvaZo.Behaviors
