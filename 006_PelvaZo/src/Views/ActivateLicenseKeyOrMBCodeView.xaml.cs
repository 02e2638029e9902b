using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ActivateLicenseKeyOrMBCodeView.xaml
/// </summary>
public partial class ActivateLicenseKeyOrMBCodeView : UserControl
{
    public ActivateLicenseKeyOrMBCodeView()
    {
        InitializeComponent();
    }
}
