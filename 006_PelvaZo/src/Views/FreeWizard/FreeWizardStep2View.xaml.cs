using System.Windows.Controls;

namespace PelvaZo.Views.FreeWizard;

/// <summary>
/// Interaction logic for FreeWizardStep2View.xaml
/// </summary>
public partial class FreeWizardStep2View : UserControl
{
    public FreeWizardStep2View()
    {
        InitializeComponent();
    }
}
