using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityAccountsView.xaml
    /// </summary>
    public partial class IdentityAccountsView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public IdentityAccountsView()
        {
            InitializeComponent();
        }
    }
}
