/*
 * Gives the attached TextBox focus once it raises Loaded and puts the caret after its text;
 * WeakEventManager holds the handler weakly, so this subscription alone does not keep the behavior
 * alive.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Behaviors
{
    public class ForceFocusOnTextBoxBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            WeakEventManager<TextBox, RoutedEventArgs>.AddHandler(AssociatedObject, "Loaded", OnLoaded);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is not TextBox tb)
                return;

            tb.Focus();
            tb.CaretIndex = tb.Text.Length; // put caret at end
        }
    }
}
