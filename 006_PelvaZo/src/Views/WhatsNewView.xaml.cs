using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WhatsNewView.xaml
/// </summary>
public partial class WhatsNewView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public WhatsNewView() {
    InitializeComponent();
  }
}
