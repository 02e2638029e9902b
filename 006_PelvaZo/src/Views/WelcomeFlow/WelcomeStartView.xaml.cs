using System.Windows.Controls;

namespace PelvaZo.Views.WelcomeFlow;

/// <summary>
/// Interaction logic for WelcomeStartView.xaml
/// </summary>
public partial class WelcomeStartView : UserControl
{
    public WelcomeStartView()
    {
        InitializeComponent();
    }
}
