using System.Windows;
using System.Windows.Controls;

using Microsoft.Xaml.Behaviors;

namespace PelvaZo.Behaviors
{
    /// <summary>
    /// Behavior attached to a TabItem and used to set keyboard focus on the first control in the tab page's visual tree
    /// when a tab item is loaded. We do so on the first time a tab is loaded - start a case - because AutomationProperties.Name
    /// was not being read correctly sometime after the Loaded event.
    /// </summary>
    public class ForceFocusOnFrameworkElementBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            // A weak handler keeps the element collectable, which is why there is no OnDetaching
            // to remove it.
            WeakEventManager<FrameworkElement, RoutedEventArgs>.AddHandler(
                AssociatedObject, nameof(AssociatedObject.Loaded), OnLoaded);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is not FrameworkElement fm)
            {
                return;
            }

            fm.Focus();

            // Moving the caret to the end lets typing continue after any pre-filled text instead
            // of before it.
            if (fm is TextBox txtbox)
            {
                txtbox.CaretIndex = txtbox.Text.Length;  //Sets the carrot position to the end of the text box.
            }
        }
    }
}
