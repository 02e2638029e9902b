using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for TutorialStepsView.xaml
/// </summary>
public partial class TutorialStepsView : UserControl
{
    public TutorialStepsView()
    {
        InitializeComponent();
    }
}
