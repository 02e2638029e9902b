using System.Windows.Controls;

namespace PelvaZo.Views.FreeWizard;

/// <summary>
/// Interaction logic for FreeWizardBeginView.xaml
/// </summary>
public partial class FreeWizardBeginView : UserControl
{
    public FreeWizardBeginView()
    {
        InitializeComponent();
    }
}
