using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for OmniscanStartView.xaml
/// </summary>
public partial class OmniscanStartView : UserControl
{
    public OmniscanStartView()
    {
        InitializeComponent();
    }
}
