using System.Windows;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityPasswordsView.xaml
    /// </summary>
    public partial class IdentityPasswordsView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public IdentityPasswordsView()
        {
            InitializeComponent();
        }
    }
}
