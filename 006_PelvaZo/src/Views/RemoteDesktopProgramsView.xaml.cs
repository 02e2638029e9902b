using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for RemoteDesktopProgramsView.xaml
/// </summary>
public partial class RemoteDesktopProgramsView : UserControl
{
    public RemoteDesktopProgramsView()
    {
        InitializeComponent();
    }
}
