using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityScanResultsInfoView.xaml
    /// </summary>
    public partial class IdentityScanResultsInfoView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public IdentityScanResultsInfoView()
        {
            InitializeComponent();
        }
    }
}
