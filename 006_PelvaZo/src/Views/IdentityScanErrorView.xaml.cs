using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityScanErrorView.xaml
    /// </summary>
    public partial class IdentityScanErrorView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public IdentityScanErrorView()
        {
            InitializeComponent();
        }
    }
}
