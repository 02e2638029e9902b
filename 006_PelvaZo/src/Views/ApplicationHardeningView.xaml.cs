using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ApplicationHardeningView.xaml
/// </summary>
public partial class ApplicationHardeningView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public ApplicationHardeningView() {
    InitializeComponent();
  }
}
