using System.Windows;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for DashboardView.xaml
    /// </summary>
    public partial class DashboardView
    {
        /// <summary>
        /// Markup is loaded here, so named elements exist only after this call.
        /// </summary>
        public DashboardView()
        {
            InitializeComponent();
        }
    }
}
