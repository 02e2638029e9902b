using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// The scan reminder's toast: open the program (reminded again tomorrow), close it (reminded again
/// after the reminder interval) or turn the reminder off.
/// </summary>
public partial class ScanReminderNotificationView : UserControl
{
    public ScanReminderNotificationView()
    {
        InitializeComponent();
    }
}
