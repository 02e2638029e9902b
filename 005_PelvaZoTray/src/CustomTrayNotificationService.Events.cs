using System;

namespace PelvaZo.Tray;

/// <summary>
/// The tray window's display and close events, passed on with the id of the notice they concern.
/// </summary>
public partial class CustomTrayNotificationService
{
    private void OnNotificationDisplayed(object sender, Guid? trayNotificationId)
    {
        _notificationClosed = false;
        NotificationDisplayed?.Invoke(_currentNotification?.ID);
    }

    /// <summary>
    /// The closed notice leaves the scheduler (a rescheduled one stays for one more turn); the next
    /// one is shown unless notices are blocked, in which case the unblock path shows it.
    /// </summary>
    private void OnNotificationClosed(object sender, TrayNotificationClosedEventArgs e)
    {
        _notificationClosed = true;
        var closedNotificationId = _currentNotification?.ID;
        _closedNotification = _currentNotification;

        if (closedNotificationId != null)
        {
            _notificationsScheduler.TryRemove(closedNotificationId);
        }

        NotificationClosed?.Invoke(closedNotificationId, e.CloseReason, e.CtaName);

        if (!GetBlockState())
        {
            ShowNext();
        }
    }
}
