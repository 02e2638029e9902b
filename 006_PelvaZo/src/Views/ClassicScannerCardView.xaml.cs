using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ClassicScannerCardView.xaml
/// </summary>
public partial class ClassicScannerCardView : UserControl
{
    public ClassicScannerCardView()
    {
        InitializeComponent();
    }
}
