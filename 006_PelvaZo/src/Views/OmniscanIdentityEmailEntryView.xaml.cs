/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for OmniscanIdentityEmailEntryView.xaml
    /// </summary>
    public partial class OmniscanIdentityEmailEntryView : UserControl
    {
        public OmniscanIdentityEmailEntryView()
        {
            InitializeComponent();
        }
    }
}
