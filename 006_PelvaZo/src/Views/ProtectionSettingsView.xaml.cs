using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ProtectionSettingsView.xaml
/// </summary>
public partial class ProtectionSettingsView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public ProtectionSettingsView() {
    InitializeComponent();
  }
}
