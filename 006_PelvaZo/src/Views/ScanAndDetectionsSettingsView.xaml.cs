using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanAndDetectionsSettingsView.xaml
/// </summary>
public partial class ScanAndDetectionsSettingsView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public ScanAndDetectionsSettingsView() {
    InitializeComponent();
  }
}
