using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for CheckForUpdatesView.xaml: the update notice (up to date, or a restart pending).
/// </summary>
public partial class CheckForUpdatesView : UserControl
{
    public CheckForUpdatesView()
    {
        InitializeComponent();
    }
}
