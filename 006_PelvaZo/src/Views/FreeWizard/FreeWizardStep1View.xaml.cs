using System.Windows.Controls;

namespace PelvaZo.Views.FreeWizard;

/// <summary>
/// Interaction logic for FreeWizardStep1View.xaml
/// </summary>
public partial class FreeWizardStep1View : UserControl
{
    public FreeWizardStep1View()
    {
        InitializeComponent();
    }
}
