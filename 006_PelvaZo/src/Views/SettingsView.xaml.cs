using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for SettingsView.xaml
/// </summary>
public partial class SettingsView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public SettingsView() {
    InitializeComponent();
  }
}
