/*
 * Builds an accessible name for each DataGrid row by joining every column's header text and cell
 * text, and rebuilds it when the row's item raises PropertyChanged. Setting AutoRowName to true on
 * a DataGrid hooks LoadingRow. Each loading row then gets Loaded and Unloaded handlers and a
 * subscription to its item. The subscribed item and its handler are stored in two private attached
 * properties on the row, so a reused row can detach from its previous item before attaching to the
 * new one. Rebuilding is queued on the row's dispatcher and only happens while the row is loaded.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;

namespace PelvaZo.Behaviors
{
    /// <summary>
    /// Attached behavior that automatically composes row AutomationProperties.Name
    /// from the visible column header + cell content across ALL columns.
    /// Uses LoadingRow / DataGridRow.Loaded / INotifyPropertyChanged to keep
    /// the computed row name in sync when the underlying data changes (e.g. ViewModel timestamp).
    /// </summary>
    public class DataGridAccessibilityBehavior
    {
        // Track which item we subscribed to, avoid double-subscribing
        private static readonly DependencyProperty SubscribedItemProperty =
            DependencyProperty.RegisterAttached("SubscribedItem", typeof(object), typeof(DataGridAccessibilityBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Holds the exact delegate added to the item's PropertyChanged, because only that same
        /// instance can later be removed; a newly created lambda would not match.
        /// </summary>
        private static readonly DependencyProperty ItemHandlerProperty =
            DependencyProperty.RegisterAttached("ItemHandler", typeof(PropertyChangedEventHandler), typeof(DataGridAccessibilityBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Has an effect only on a DataGrid; on any other element the change callback returns
        /// without doing anything.
        /// </summary>
        public static readonly DependencyProperty AutoRowNameProperty =
            DependencyProperty.RegisterAttached("AutoRowName", typeof(bool), typeof(DataGridAccessibilityBehavior),
            new FrameworkPropertyMetadata(false, OnAutoRowNameChanged));

        public static bool GetAutoRowName(DependencyObject target)
        {
            return (bool)target.GetValue(AutoRowNameProperty);
        }

        public static void SetAutoRowName(DependencyObject target, bool value)
        {
            target.SetValue(AutoRowNameProperty, value);
        }

        private static void OnAutoRowNameChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (dependencyObject is not DataGrid dataGrid)
            {
                return;
            }

            // Removing before adding keeps at most one LoadingRow handler when the property is set
            // to true repeatedly, and leaves none when it is set to false.
            dataGrid.LoadingRow -= OnAutoNameLoadingRow;

            if (args.NewValue is bool b && b)
            {
                dataGrid.LoadingRow += OnAutoNameLoadingRow;
            }
        }

        private static void OnAutoNameLoadingRow(object sender, DataGridRowEventArgs e)
        {
            var row = e.Row;
            // Each handler is removed and then added, so a row that passes through LoadingRow
            // again still carries exactly one Loaded and one Unloaded handler.
            row.Loaded -= OnRowLoaded;
            row.Loaded += OnRowLoaded;
            row.Unloaded -= OnRowUnloaded;
            row.Unloaded += OnRowUnloaded;

            SubscribeToItem(row);

            // A row that is already loaded is named now; otherwise OnRowLoaded names it once it
            // loads.
            if (row.IsLoaded)
            {
                ApplyComposedRowName(row);
            }
        }

        private static void OnRowLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is DataGridRow row)
            {
                // Restores the item subscription that OnRowUnloaded dropped, then rebuilds the
                // name from the current cells.
                SubscribeToItem(row);
                ApplyComposedRowName(row);
            }
        }

        private static void OnRowUnloaded(object sender, RoutedEventArgs e)
        {
            if (sender is DataGridRow row)
            {
                // Only the item subscription is dropped on unload; the row keeps its handlers, so
                // Loaded adds the subscription back when the row is shown again without LoadingRow.
                UnsubscribeFromItem(row);
            }
        }

        private static void SubscribeToItem(DataGridRow row)
        {
            // Compares by reference: if the row still shows the same item it is subscribed to,
            // nothing changes. An item that lacks INotifyPropertyChanged is never stored, so the
            // check fails for it each time and only the harmless unsubscribe runs.
            if (row.GetValue(SubscribedItemProperty) == row.Item)
            {
                return;
            }

            // Drops the previous item's handler first, so a row reused for a different item stops
            // reacting to the old one.
            UnsubscribeFromItem(row);

            if (row.Item is INotifyPropertyChanged npc)
            {
                // The handler captures the row rather than the item, so each recompute reads
                // whatever the row's cells show at that moment.
                PropertyChangedEventHandler handler = (obj, propArgs) =>
                {
                    void Recompute()
                    {
                        if (row.IsLoaded)
                        {
                            ApplyComposedRowName(row);
                        }
                    }

                    var dispatcher = row.Dispatcher;
                    // Once the dispatcher has started shutting down, nothing is queued.
                    if (dispatcher.HasShutdownStarted || dispatcher.HasShutdownFinished)
                    {
                        return;
                    }

                    // Queues the recompute on the row's dispatcher instead of running it inside
                    // the PropertyChanged call.
                    dispatcher.BeginInvoke((Action)Recompute);
                };

                npc.PropertyChanged += handler;
                row.SetValue(ItemHandlerProperty, handler);
                row.SetValue(SubscribedItemProperty, row.Item);
            }
        }

        private static void UnsubscribeFromItem(DataGridRow row)
        {
            // Removes the handler only when both stored values are present.
            if (row.GetValue(SubscribedItemProperty) is INotifyPropertyChanged npc &&
                row.GetValue(ItemHandlerProperty) is PropertyChangedEventHandler handler)
            {
                npc.PropertyChanged -= handler;
            }

            // Both values are cleared in every case, so a stale SubscribedItem cannot make
            // SubscribeToItem's equality check skip a needed subscription.
            row.ClearValue(ItemHandlerProperty);
            row.ClearValue(SubscribedItemProperty);
        }

        private static void ApplyComposedRowName(DataGridRow row)
        {
            // Finds the owning grid through the container; a row that is not inside a DataGrid
            // gets no name.
            if (ItemsControl.ItemsControlFromItemContainer(row) is not DataGrid dataGrid)
            {
                return;
            }

            var sb = new StringBuilder();
            // Columns are visited in order, and a column with no cell content or only blank text
            // is skipped, header included. For example, headers "Date" and "Amount" with cells
            // "Monday" and "5" give "Date: Monday, Amount: 5".
            foreach (DataGridColumn column in dataGrid.Columns)
            {
                var cellContent = column.GetCellContent(row);
                if (cellContent is null)
                {
                    continue;
                }

                string content = ExtractText(cellContent);
                if (string.IsNullOrWhiteSpace(content))
                {
                    continue;
                }

                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }

                string headerText = ExtractHeaderText(column.Header);
                // A blank header leaves only the cell text for that column, with no "label: "
                // prefix.
                if (!string.IsNullOrWhiteSpace(headerText))
                {
                    sb.Append(headerText.Trim());
                    sb.Append(": ");
                }

                sb.Append(content.Trim());
            }

            // If every column was skipped, the row's existing name is left as it is rather than
            // cleared.
            if (sb.Length > 0)
            {
                AutomationProperties.SetName(row, sb.ToString());
            }
        }

        /// <summary>
        /// A string header is used as given; a header that is an element is searched like cell
        /// content; any other object uses ToString.
        /// </summary>
        private static string? ExtractHeaderText(object? header)
        {
            if (header is null)
            {
                return null;
            }

            if (header is string headerString)
            {
                return headerString;
            }

            if (header is DependencyObject headerObj)
            {
                return ExtractText(headerObj);
            }

            return header.ToString();
        }

        /// <summary>
        /// Searches depth-first. A non-blank AutomationProperties.Name on an element wins and stops
        /// the descent, and a TextBlock returns its Text. Otherwise the trimmed, non-blank texts of
        /// the visual children are joined with single spaces, so a panel holding TextBlocks "12"
        /// and "USD" yields "12 USD", and an element with no children yields an empty string.
        /// </summary>
        private static string? ExtractText(DependencyObject root)
        {
            if (root is FrameworkElement fe)
            {
                string? accName = AutomationProperties.GetName(fe);
                if (!string.IsNullOrWhiteSpace(accName))
                {
                    return accName;
                }
            }

            if (root is TextBlock tb)
            {
                return tb.Text;
            }

            var sb = new StringBuilder();
            int childCount = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < childCount; i++)
            {
                var child = VisualTreeHelper.GetChild(root, i);
                var text = ExtractText(child);
                if (!string.IsNullOrWhiteSpace(text))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(' ');
                    }

                    sb.Append(text.Trim());
                }
            }

            return sb.ToString();
        }
    }
}
