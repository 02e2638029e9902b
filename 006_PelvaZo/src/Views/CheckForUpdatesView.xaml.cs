using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for CheckForUpdatesView.xaml: the update notice and the check for updates with its stages.
/// </summary>
public partial class CheckForUpdatesView : UserControl
{
    public CheckForUpdatesView()
    {
        InitializeComponent();
    }
}
