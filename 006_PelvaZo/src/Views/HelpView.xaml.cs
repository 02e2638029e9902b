using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for HelpView.xaml
/// </summary>
public partial class HelpView : UserControl
{
    public HelpView()
    {
        InitializeComponent();
    }
}
