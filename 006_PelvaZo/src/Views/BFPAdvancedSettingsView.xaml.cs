using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The brute force protection port and blocking settings (BFPAdvancedSettingsViewModel).
/// </summary>
public partial class BFPAdvancedSettingsView : UserControl
{
  public BFPAdvancedSettingsView() {
    InitializeComponent();
  }
}
