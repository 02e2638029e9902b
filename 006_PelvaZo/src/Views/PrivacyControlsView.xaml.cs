using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The privacy controls page: its tabs and the region that shows the selected tab's view.
/// </summary>
public partial class PrivacyControlsView : UserControl
{
    public PrivacyControlsView()
    {
        InitializeComponent();
    }
}
