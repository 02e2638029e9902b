using System.Windows;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityScanResultsView.xaml
    /// </summary>
    public partial class IdentityScanResultsView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public IdentityScanResultsView()
        {
            InitializeComponent();
        }
    }
}
