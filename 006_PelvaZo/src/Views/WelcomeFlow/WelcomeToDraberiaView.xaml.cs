using System.Windows.Controls;

namespace PelvaZo.Views.WelcomeFlow;

/// <summary>
/// Interaction logic for WelcomeToDraberiaView.xaml
/// </summary>
public partial class WelcomeToDraberiaView : UserControl
{
    public WelcomeToDraberiaView()
    {
        InitializeComponent();
    }
}
