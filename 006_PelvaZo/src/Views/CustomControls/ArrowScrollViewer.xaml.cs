/*
 * Wraps content in a horizontal scroll viewer with left and right arrow buttons. Clicking an arrow
 * animates the offset all the way to that end, and the ScrollChanged handler shows or hides each
 * arrow based on where the offset sits. The animation targets
 * ScrollViewerExtensions.SetableOffsetProperty because ScrollViewer.HorizontalOffset is read-only
 * and cannot be animated directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PelvaZo.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for ArrowScrollViewer.xaml
    /// </summary>
    public partial class ArrowScrollViewer : UserControl
    {
        public ArrowScrollViewer()
        {
            InitializeComponent();
            // This subscription must come after InitializeComponent, because the scrollViewer
            // field is only assigned by that call.
            scrollViewer.ScrollChanged += ScrollChanged;
        }

        /// <summary>
        /// Typed as object so any content or data can be hosted; it defaults to null.
        /// </summary>
        public static readonly DependencyProperty ScrollingContentProperty = DependencyProperty.Register(
            nameof(ScrollingContent),
            typeof(object),
            typeof(ArrowScrollViewer),
            new PropertyMetadata(null)
        );

        public object ScrollingContent {
            get { return GetValue(ScrollingContentProperty); }
            set { SetValue(ScrollingContentProperty, value); }
        }

        private void ScrollRightButton_Click(object sender, RoutedEventArgs e)
        {
            // This scrolls to the far end, not by one page, over 250 ms. For example, with an
            // offset of 40 and a ScrollableWidth of 300, the offset animates from 40 to 300.
            var scrollAnimation = new DoubleAnimation(scrollViewer.HorizontalOffset, scrollViewer.ScrollableWidth, new Duration(TimeSpan.FromMilliseconds(250)));
            scrollViewer.BeginAnimation(ScrollViewerExtensions.SetableOffsetProperty, scrollAnimation);
        }

        private void ScrollLeftButton_Click(object sender, RoutedEventArgs e)
        {
            var scrollAnimation = new DoubleAnimation(scrollViewer.HorizontalOffset, 0, new Duration(TimeSpan.FromMilliseconds(250)));
            scrollViewer.BeginAnimation(ScrollViewerExtensions.SetableOffsetProperty, scrollAnimation);
        }

        private void ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The checks run in order: a hidden scrollbar hides both arrows, offset 0 shows only
            // the right arrow, and an offset equal to ScrollableWidth shows only the left. For
            // example, an offset of 120 out of 300 falls through to the last branch and shows both
            // arrows.
            if (scrollViewer.ComputedHorizontalScrollBarVisibility != Visibility.Visible)
            {
                this.scrollRightButton.Visibility = Visibility.Collapsed;
                this.scrollLeftButton.Visibility = Visibility.Collapsed;
            }
            else if (scrollViewer.HorizontalOffset == 0)
            {
                this.scrollRightButton.Visibility = Visibility.Visible;
                this.scrollLeftButton.Visibility = Visibility.Collapsed;
            }
            else if (scrollViewer.HorizontalOffset == scrollViewer.ScrollableWidth)
            {
                this.scrollRightButton.Visibility = Visibility.Collapsed;
                this.scrollLeftButton.Visibility = Visibility.Visible;
            }
            else
            {
                this.scrollRightButton.Visibility = Visibility.Visible;
                this.scrollLeftButton.Visibility = Visibility.Visible;
            }
        }
    }
}
