/*
 * Code-behind that only loads the view's XAML through InitializeComponent; the class adds no
 * members.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views.DetectionHistory
{
    /// <summary>
    /// Interaction logic for DetectionOverviewView.xaml
    /// </summary>
    public partial class DetectionOverviewView : UserControl
    {
        public DetectionOverviewView()
        {
            InitializeComponent();
        }
    }
}
