using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for VPNSettingsView.xaml
/// </summary>
public partial class VPNSettingsView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public VPNSettingsView() {
    InitializeComponent();
  }
}
