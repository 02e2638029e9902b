using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityScanInProgressView.xaml
    /// </summary>
    public partial class IdentityScanInProgressView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public IdentityScanInProgressView()
        {
            InitializeComponent();
        }
    }
}
