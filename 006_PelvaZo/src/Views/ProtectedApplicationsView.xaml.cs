using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ProtectedApplicationsView.xaml
/// </summary>
public partial class ProtectedApplicationsView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public ProtectedApplicationsView() {
    InitializeComponent();
  }
}
