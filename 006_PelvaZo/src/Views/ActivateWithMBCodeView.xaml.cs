using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ActivateWithMBCodeView.xaml
/// </summary>
public partial class ActivateWithMBCodeView : UserControl
{
    public ActivateWithMBCodeView()
    {
        InitializeComponent();
    }
}
