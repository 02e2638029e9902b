using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for IdentitySsnView.xaml
/// </summary>
public partial class IdentitySsnView : UserControl
{
    public IdentitySsnView()
    {
        InitializeComponent();
    }
}
