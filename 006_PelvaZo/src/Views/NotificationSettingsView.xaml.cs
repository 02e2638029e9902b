using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for NotificationSettingsView.xaml
/// </summary>
public partial class NotificationSettingsView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public NotificationSettingsView() {
    InitializeComponent();
  }
}
