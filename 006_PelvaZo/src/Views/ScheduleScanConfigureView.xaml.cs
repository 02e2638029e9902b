using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The scheduled scan's options and folders (ScheduleScanConfigureViewModel).
/// </summary>
public partial class ScheduleScanConfigureView : UserControl
{
  public ScheduleScanConfigureView() {
    InitializeComponent();
  }
}
