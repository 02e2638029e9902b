using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views.OptionsMenu;

/// <summary>
/// Interaction logic for OptionsMenuView.xaml
/// </summary>
public partial class OptionsMenuView : UserControl
{
    /// <summary>
    /// Gets or sets a value indicating whether the view respects the light/dark color mode of the application.
    /// </summary>
    public bool RespectColorMode
    {
        // Defaults to true, so the menu follows the colour mode unless set false; changing it
        // forces a re-render.
        get => (bool)GetValue(RespectColorModeProperty);
        // Keep this wrapper plain, because XAML and bindings call SetValue directly and skip this
        // setter.
        set => SetValue(RespectColorModeProperty, value);
    }

    // RespectColorMode can be either true or false.
    public static readonly DependencyProperty RespectColorModeProperty =
        DependencyProperty.Register(nameof(RespectColorMode), typeof(bool), typeof(OptionsMenuView), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

    public OptionsMenuView()
    {
        InitializeComponent();
    }
}
