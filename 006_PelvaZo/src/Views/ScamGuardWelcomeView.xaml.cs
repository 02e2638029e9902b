using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScamGuardWelcomeView.xaml
/// </summary>
public partial class ScamGuardWelcomeView : UserControl
{
    public ScamGuardWelcomeView()
    {
        InitializeComponent();
    }
}
