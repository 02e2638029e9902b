using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views.CustomControls;

/// <summary>
/// HorizontalOffset of a ScrollViewer is read-only; this attached property sets it, so an
/// animation can scroll the viewer.
/// </summary>
public static class ScrollViewerExtensions
{
    public static readonly DependencyProperty SetableOffsetProperty = DependencyProperty.RegisterAttached(
        "SetableOffset", typeof(double), typeof(ScrollViewerExtensions),
        new PropertyMetadata(0.0, OnSetableOffsetChanged));

    public static double GetSetableOffset(DependencyObject element) => (double)element.GetValue(SetableOffsetProperty);

    public static void SetSetableOffset(DependencyObject element, double value) => element.SetValue(SetableOffsetProperty, value);

    private static void OnSetableOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ScrollViewer scrollViewer)
        {
            scrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
        }
    }
}
