using System.Windows.Controls;

namespace PelvaZo.Views.FreeWizard;

/// <summary>
/// Interaction logic for FreeWizardStep3View.xaml
/// </summary>
public partial class FreeWizardStep3View : UserControl
{
    public FreeWizardStep3View()
    {
        InitializeComponent();
    }
}
