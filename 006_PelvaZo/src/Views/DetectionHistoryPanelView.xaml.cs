/*
 * Code-behind for a XAML view whose constructor only loads its markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for DetectionHistoryPanelView.xaml
    /// </summary>
    public partial class DetectionHistoryPanelView 
    {
        public DetectionHistoryPanelView()
        {
            InitializeComponent();
        }
    }
}
