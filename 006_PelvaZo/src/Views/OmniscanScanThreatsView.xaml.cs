/*
 * Code-behind whose constructor only builds the XAML-defined user control content.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views
{
    public partial class OmniscanScanThreatsView : UserControl
    {
        public OmniscanScanThreatsView()
        {
            InitializeComponent();
        }
    }
}
