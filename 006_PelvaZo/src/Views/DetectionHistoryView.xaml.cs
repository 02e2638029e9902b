using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for DetectionHistoryView.xaml
    /// </summary>
    public partial class DetectionHistoryView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public DetectionHistoryView()
        {
            InitializeComponent();
        }
    }
}
