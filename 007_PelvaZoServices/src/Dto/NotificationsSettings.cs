using PelvaZo.Services.Interfaces;
using System;

namespace PelvaZo.Services.Dto;

public class NotificationsSettings : ICymeTroModel
{
    /// <summary>
    /// Get-only, so it is always 4 whatever value is read back.
    /// </summary>
    public int SettingId { get; } = 4;

    /// <summary>
    /// Each flag defaults to true, so a notification is shown unless it has been turned off.
    /// </summary>
    public bool ShowWhatsNewNotifications { get; set; } = true;

    public bool ShowMaliciousWebsiteNotification { get; set; } = true;

    public bool ShowMalwareBlockedNotification { get; set; } = true;

    public bool ShowRansomwareBlockedNotification { get; set; } = true;

    public bool ShowExploitBlockedNotification { get; set; } = true;

    public bool ShowVpnConnectedAndDisconnectedNotification { get; set; } = true;

    public bool ShowOutgoingConnectionBlockedNotification { get; set; } = true;

    public bool ShowWebcamAccessDetectedNotification { get; set; } = true;

    /// <summary>
    /// Delays the notification display.
    /// </summary>
    public int? StartupDelayMinutes { get; set; } = null;

    /// <summary>
    /// Gets the startupDelay in minutes. <br/>
    /// Note that explicitly defining it as <c>0</c> will instead return 1 second.
    /// </summary>
    /// <param name="defaultDelay">The default minutes to delay</param>
    public TimeSpan GetStartupDelayOrDefault(int defaultDelay)
    {
        // Example: null with defaultDelay 5 gives 5 minutes. An explicit 0, or null with a default
        // of 0, gives 1 second.
        var delayInMinutes = StartupDelayMinutes.GetValueOrDefault(defaultDelay);
        return delayInMinutes != 0  ? TimeSpan.FromMinutes(delayInMinutes) : TimeSpan.FromSeconds(1);
    }

    public bool MarketingNotifications { get; set; } = true;

    public bool SuppressMwacNotificationsForSelectedApps { get; set; } = false;

    public bool ProtectionNotificationsSettingsMigrated { get; set; } = false;
}
