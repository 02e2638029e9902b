using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScamGuardView.xaml
/// </summary>
public partial class ScamGuardView : UserControl
{
    public ScamGuardView()
    {
        InitializeComponent();
    }
}
