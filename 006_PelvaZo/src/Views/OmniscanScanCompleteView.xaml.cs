using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for OmniscanScanCompleteView.xaml
    /// </summary>
    public partial class OmniscanScanCompleteView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout, so named elements exist only after InitializeComponent runs.
        /// </summary>
        public OmniscanScanCompleteView()
        {
            InitializeComponent();
        }
    }
}
