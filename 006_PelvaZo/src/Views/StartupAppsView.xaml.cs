using System.Windows.Controls;
using PelvaZo.ViewModels;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for StartupAppsView.xaml
/// </summary>
public partial class StartupAppsView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public StartupAppsView() {
    InitializeComponent();
  }
}
