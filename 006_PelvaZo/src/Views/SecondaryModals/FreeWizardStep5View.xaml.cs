/*
 * Code-behind for a user control whose only logic loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views.SecondaryModals
{
    public partial class FreeWizardStep5View : UserControl
    {
        public FreeWizardStep5View()
        {
            InitializeComponent();
        }
    }
}
