using System.Windows;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityDetailsView.xaml
    /// </summary>
    public partial class IdentityDetailsView 
    {
        /// <summary>
        /// Markup is loaded here, so named elements exist only after this call.
        /// </summary>
        public IdentityDetailsView()
        {
            InitializeComponent();
        }
    }
}
