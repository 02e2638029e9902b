/*
 * Code-behind for a XAML view with no logic beyond loading its markup in the constructor.
 */
using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityPersonalInformationView.xaml
    /// </summary>
    public partial class IdentityPersonalInformationView
    {
        public IdentityPersonalInformationView()
        {
            InitializeComponent();
        }
    }
}
