using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for CheckTutorialLaterView.xaml
/// </summary>
public partial class CheckTutorialLaterView : UserControl
{
    public CheckTutorialLaterView()
    {
        InitializeComponent();
    }
}
