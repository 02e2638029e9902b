using System.Windows.Controls;

namespace PelvaZo.Views.FreeWizard;

/// <summary>
/// Interaction logic for FreeWizardStep4View.xaml
/// </summary>
public partial class FreeWizardStep4View : UserControl
{
    public FreeWizardStep4View()
    {
        InitializeComponent();
    }
}
