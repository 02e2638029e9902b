using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for GenerateMBCodeView.xaml
/// </summary>
public partial class GenerateMBCodeView : UserControl
{
    public GenerateMBCodeView()
    {
        InitializeComponent();
    }
}
