using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WelcomeTutorialView.xaml
/// </summary>
public partial class WelcomeTutorialView : UserControl
{
    public WelcomeTutorialView()
    {
        InitializeComponent();
    }
}
