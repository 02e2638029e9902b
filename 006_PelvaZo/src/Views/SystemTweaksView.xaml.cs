using PelvaZo.Views;
using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for SystemTweaksView.xaml
/// </summary>
public partial class SystemTweaksView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public SystemTweaksView() {
    InitializeComponent();
  }
}
