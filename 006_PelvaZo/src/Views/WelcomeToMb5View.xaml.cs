using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WelcomeToMb5View.xaml
/// </summary>
public partial class WelcomeToMb5View : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public WelcomeToMb5View() {
    InitializeComponent();
  }
}
