using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for SuppressNotificationsByAppView.xaml
/// </summary>
public partial class SuppressNotificationsByAppView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public SuppressNotificationsByAppView() {
    InitializeComponent();
  }
}
