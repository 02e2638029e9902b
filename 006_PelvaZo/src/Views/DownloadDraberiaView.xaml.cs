using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for DownloadDraberiaView.xaml
/// </summary>
public partial class DownloadDraberiaView : UserControl
{
    public DownloadDraberiaView()
    {
        InitializeComponent();
    }
}
