using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Behaviors
{
    /// <summary>
    /// DATAGRID extension methods to support some functionality in MVVM design pattern.
    /// For example the DataGrid.ScrollIntoView method must be called from View. With 
    /// using attached properties we are able to call it from within the ViewModel. This avoids ugly
    /// code like DataGrid.GetMyView() from within the ViewModel.
    /// </summary>

    public class DataGridExtensions : UIElement
    {
        /// <summary>
        /// Attached property that lets a view model scroll a DataGrid by binding to it.
        /// </summary>
        public static readonly DependencyProperty ItemToScrollToProperty =
            DependencyProperty.RegisterAttached("ItemToScrollTo", typeof(object), typeof(DataGridExtensions),
                new FrameworkPropertyMetadata(new PropertyChangedCallback((dependencyObject, args) =>
                {
                    // Null values, controls that are not grids, and empty grids are skipped, so
                    // nothing scrolls before items are loaded.
                    if (args.NewValue != null &&
                        dependencyObject is DataGrid dataGrid &&
                        dataGrid.Items.Count > 0)
                    {
                        // Runs only when the value changes, so setting the same item again does
                        // not scroll again.
                        dataGrid.ScrollIntoView(args.NewValue);
                    }
                })));

        public static object GetItemToScrollTo(UIElement target) => target.GetValue(ItemToScrollToProperty);

        public static void SetItemToScrollTo(UIElement target, object value) => target.SetValue(ItemToScrollToProperty, value);
    }
}
