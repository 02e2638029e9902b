using Prism.Regions;

using System.Windows;
using System.Windows.Input;

using Microsoft.Xaml.Behaviors;

namespace PelvaZo.Behaviors
{
    /// <summary>
    /// Custom behavior to set and remove the focus scope and focus event handlers
    /// for a view used as a navigation target.
    /// </summary>
    public class ForceFocusVisibilityBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            // The dashed lines around tooltips are visually ghastly
            AssociatedObject.FocusVisualStyle = null;

            AssociatedObject.Loaded += OnLoaded;
            AssociatedObject.Unloaded += OnUnloaded;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= OnLoaded;
            AssociatedObject.Unloaded -= OnUnloaded;

            base.OnDetaching();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (AssociatedObject is null)
            {
                return;
            }

            // The view stops being a focus scope when unloaded, so its focus state does not linger
            // while it is off screen.
            FocusManager.SetIsFocusScope(AssociatedObject!, false);

            // Views with KeepAlive false are not reused by the region, so the handlers are dropped
            // here; kept-alive views keep them for their next load.
            if (AssociatedObject.DataContext is IRegionMemberLifetime { KeepAlive: false })
            {
                AssociatedObject.Loaded -= OnLoaded;
                AssociatedObject.Unloaded -= OnUnloaded;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (AssociatedObject is null)
            {
                return;
            }

            // Focus() fails on a non-focusable element, so focusability is turned on first.
            AssociatedObject.Focusable = true;
            AssociatedObject.Focus();
        }        
    }
}
