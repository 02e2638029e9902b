using System.Windows;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for DetectionHistoryCardView.xaml
    /// </summary>
    public partial class DetectionHistoryCardView
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public DetectionHistoryCardView()
        {
            InitializeComponent();
        }
    }
}
