using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScamGuardChatView.xaml
/// </summary>
public partial class ScamGuardChatView : UserControl
{
    public ScamGuardChatView()
    {
        InitializeComponent();
    }
}
