/*
 * Content control that exposes a title, a description and an icon flag as dependency properties
 * for its template to bind to, with no behaviour of its own; both strings default to null and the
 * flag to false.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views.CustomControls;

public class CustomTooltip : ContentControl
{
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        "Title",
        typeof(string),
        typeof(CustomTooltip),
        new PropertyMetadata(null));

    public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
        "Description",
        typeof(string),
        typeof(CustomTooltip),
        new PropertyMetadata(null));

    public static readonly DependencyProperty ShowIconProperty = DependencyProperty.Register(
        "ShowIcon",
        typeof(bool),
        typeof(CustomTooltip),
        new PropertyMetadata(false));

    static CustomTooltip()
    {
        // Makes WPF look up the default style keyed by this type, so the control's appearance
        // comes from that theme style rather than from ContentControl's.
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomTooltip), new FrameworkPropertyMetadata(typeof(CustomTooltip)));
    }

    public string? Title
    {
        get => (string?)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string? Description
    {
        get => (string?)GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    public bool ShowIcon
    {
        get => (bool)GetValue(ShowIconProperty);
        set => SetValue(ShowIconProperty, value);
    }
}
