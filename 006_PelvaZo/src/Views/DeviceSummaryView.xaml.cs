using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for DeviceSummaryView.xaml
    /// </summary>
    public partial class DeviceSummaryView 
    {
        /// <summary>
        /// Markup is loaded here, so named elements exist only after this call.
        /// </summary>
        public DeviceSummaryView()
        {
            InitializeComponent();
        }
    }
}
