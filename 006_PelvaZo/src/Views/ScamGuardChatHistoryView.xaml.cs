using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The list of stored ScamGuard conversations (ScamGuardChatHistoryViewModel).
/// </summary>
public partial class ScamGuardChatHistoryView : UserControl
{
    public ScamGuardChatHistoryView()
    {
        InitializeComponent();
    }
}
