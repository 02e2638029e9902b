using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for SettingsView.xaml
/// </summary>
public partial class SettingsView : UserControl
{
  /// <summary>
  /// Key of the navigation parameter that names the settings page the main window opens on.
  /// </summary>
  public const string ShowSettingsPage = "ShowSettingsPage";

  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public SettingsView() {
    InitializeComponent();
  }
}
