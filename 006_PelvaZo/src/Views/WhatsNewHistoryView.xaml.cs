using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WhatsNewHistoryView.xaml
/// </summary>
public partial class WhatsNewHistoryView : UserControl
{
    public WhatsNewHistoryView()
    {
        InitializeComponent();
    }
}
