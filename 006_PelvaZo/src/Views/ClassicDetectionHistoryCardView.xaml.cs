using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ClassicDetectionHistoryCardView.xaml
/// </summary>
public partial class ClassicDetectionHistoryCardView : UserControl
{
    public ClassicDetectionHistoryCardView()
    {
        InitializeComponent();
    }
}
