using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for OmniscanInfoModalView.xaml: the details of one data breach that the identity scan results show.
/// </summary>
public partial class OmniscanInfoModalView : UserControl
{
    public OmniscanInfoModalView()
    {
        InitializeComponent();
    }
}
