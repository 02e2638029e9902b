using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for TrialExpirationView.xaml
/// </summary>
public partial class TrialExpirationView : UserControl
{
    public TrialExpirationView()
    {
        InitializeComponent();
    }
}
