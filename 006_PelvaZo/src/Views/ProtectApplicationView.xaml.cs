using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Adds or edits one protected application (ProtectApplicationViewModel).
/// </summary>
public partial class ProtectApplicationView : UserControl
{
  public ProtectApplicationView() {
    InitializeComponent();
  }
}
