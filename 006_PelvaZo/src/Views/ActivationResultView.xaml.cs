using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ActivationResultView.xaml
/// </summary>
public partial class ActivationResultView : UserControl
{
    public ActivationResultView()
    {
        InitializeComponent();
    }
}
