using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for RootkitScanDisabledView.xaml
/// </summary>
public partial class RootkitScanDisabledView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public RootkitScanDisabledView() {
    InitializeComponent();
  }
}
