using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace PelvaZo.Behaviors;

// For textbox bindings to save on value changed event similar to Property changed event
public class LostFocusOnFrameworkElementBehavior : Microsoft.Xaml.Behaviors.Behavior<System.Windows.FrameworkElement>
{
    #region Overrides of Behavior<FrameworkElement>

    /// <summary>Called after the behavior is attached to an AssociatedObject.</summary>
    /// <remarks>
    /// Override this to hook up functionality to the AssociatedObject.
    /// </remarks>
    protected override void OnAttached()
    {
        base.OnAttached();

        // Commits text on focus loss and on Enter, for bindings whose UpdateSourceTrigger would
        // otherwise hold the value back. Handlers are only added here.
        WeakEventManager<System.Windows.FrameworkElement, System.Windows.RoutedEventArgs>.AddHandler(AssociatedObject, "LostFocus", OnLostFocus);
        WeakEventManager<System.Windows.FrameworkElement, KeyEventArgs>.AddHandler(AssociatedObject, "PreviewKeyDown", OnPreviewKeyDown);
    }
    #endregion

    private void OnLostFocus(object sender, System.Windows.RoutedEventArgs e)
    {
        // Attachable to any FrameworkElement, but only a TextBox reacts.
        if (sender is not TextBox textBox)
        {
            return;
        }
        textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
    }

    private void OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (sender is not TextBox textBox)
        {
            return;
        }

        // The tunnelling preview event sees Enter before the TextBox handles it; the event is not
        // marked handled, so Enter still reaches the box.
        if (e.Key == Key.Return)
        {
            textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }
    }
}
