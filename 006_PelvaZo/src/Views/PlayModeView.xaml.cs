using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for PlayModeView.xaml
/// </summary>
public partial class PlayModeView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public PlayModeView() {
    InitializeComponent();
  }
}
