/*
 * Attached property that scrolls a DataGrid to whatever item is assigned to it, so a binding can
 * choose the row brought into view.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Behaviors
{
    public class DataGridScrollBehavior : UIElement
    {
        public static readonly DependencyProperty ItemToScrollToProperty =
            DependencyProperty.RegisterAttached("ItemToScrollTo", typeof(object), typeof(DataGridScrollBehavior),
            new FrameworkPropertyMetadata(((dependencyObject, args) =>
            {
                // Null values, non-DataGrid targets and grids with no items are ignored; assigning
                // an equal item again raises no property change, so it does not scroll again.
                if (args.NewValue is not null && dependencyObject is DataGrid dataGrid and not { Items.Count: 0 })
                {
                    dataGrid.ScrollIntoView(args.NewValue);
                }
            })));

        public static object GetItemToScrollTo(UIElement target)
        {
            return target.GetValue(ItemToScrollToProperty);
        }

        public static void SetItemToScrollTo(UIElement target, object value)
        {
            target.SetValue(ItemToScrollToProperty, value);
        }
    }
}
