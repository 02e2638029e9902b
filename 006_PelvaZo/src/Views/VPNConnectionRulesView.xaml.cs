using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for VPNConnectionRulesView.xaml
/// </summary>
public partial class VPNConnectionRulesView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public VPNConnectionRulesView() {
    InitializeComponent();
  }
}
