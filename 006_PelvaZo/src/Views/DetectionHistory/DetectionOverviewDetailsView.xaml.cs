using System.Windows.Controls;

namespace PelvaZo.Views.DetectionHistory
{
    /// <summary>
    /// The details of one detection type that the overview opens as a secondary modal.
    /// </summary>
    public partial class DetectionOverviewDetailsView : UserControl
    {
        public DetectionOverviewDetailsView()
        {
            InitializeComponent();
        }
    }
}
