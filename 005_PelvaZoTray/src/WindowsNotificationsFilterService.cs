using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;

namespace PelvaZo.Tray;

/// <summary>
/// Lets a notification through to the tray unless the user turned off its kind in the
/// notification settings; kinds without a setting always pass.
/// </summary>
public class WindowsNotificationsFilterService : IWindowsNotificationsFilterService
{
    private readonly ICymeTro _cymeTro;

    public WindowsNotificationsFilterService(ICymeTro cymeTro)
    {
        _cymeTro = cymeTro;
    }

    /// <summary>
    /// Reads the settings on each call, so a change applies to the next notification.
    /// </summary>
    public bool Filter(IRawNotification rawNotification)
    {
        var settings = _cymeTro.GetModel<NotificationsSettings>() ?? new NotificationsSettings();

        return rawNotification.NotificationType switch
        {
            NotificationType.WebsiteBlocked => settings.ShowMaliciousWebsiteNotification,
            NotificationType.RtpBlockedMalware or NotificationType.RtpBlockedPup or NotificationType.RtpBlockedPum
                or NotificationType.RtpBlockedMalwareNoQuarantine or NotificationType.RtpBlockedPupNoQuarantine
                or NotificationType.RtpBlockedPumNoQuarantine or NotificationType.RtpBlockedDriver => settings.ShowMalwareBlockedNotification,
            NotificationType.RansomwareBlocked or NotificationType.RansomwareBlockedAndQuarantined => settings.ShowRansomwareBlockedNotification,
            NotificationType.ExploitBlocked => settings.ShowExploitBlockedNotification,
            NotificationType.VpnConnection => settings.ShowVpnConnectedAndDisconnectedNotification,
            NotificationType.OutgoingConnectionBlocked => settings.ShowOutgoingConnectionBlockedNotification,
            NotificationType.WebcamAccess => settings.ShowWebcamAccessDetectedNotification,
            NotificationType.WhatsNew => settings.ShowWhatsNewNotifications,
            _ => true,
        };
    }
}
