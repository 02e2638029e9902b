using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for OmniscanAdvisorScanView.xaml
    /// </summary>
    public partial class OmniscanAdvisorScanView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout, so named elements exist only after InitializeComponent runs.
        /// </summary>
        public OmniscanAdvisorScanView()
        {
            InitializeComponent();
        }
    }
}
