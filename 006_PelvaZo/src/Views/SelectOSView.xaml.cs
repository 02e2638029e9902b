using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for SelectOSView.xaml
/// </summary>
public partial class SelectOSView : UserControl
{
    public SelectOSView()
    {
        InitializeComponent();
    }
}
