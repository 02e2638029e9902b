using System.Windows.Controls;

namespace PelvaZo.Views.WelcomeFlow;

/// <summary>
/// Interaction logic for KeepProtectedView.xaml
/// </summary>
public partial class KeepProtectedView : UserControl
{
    public KeepProtectedView()
    {
        InitializeComponent();
    }
}
