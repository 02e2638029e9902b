/*
 * Posts a reminder to scan new downloads when the notification setting is enabled, its next
 * display time has passed, and some file under the downloads folder was created within the last
 * configured interval. The constructor schedules the first check after five minutes. Each run of
 * LaunchNotifier schedules the next run through the timer service: either the time left until the
 * stored display time, or the full interval after moving that time forward. A settings-changed
 * event disposes the current timer, stores the new values and schedules a fresh one, and license
 * changes switch the setting on or off.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Microsoft.Extensions.Logging;
using Prism.Events;
using System;

namespace PelvaZo.Models.NotificationModels;

public class ScanNewDownloadsNotifier
{
    private readonly ILogger<ScanNewDownloadsNotifier> _logger;
    private readonly IOSFacilities _osFacilities;
    private readonly INotificationsManager _notificationsManager;
    private readonly ITimerService _timerService;
    private readonly INotificationsSettingsService _notificationsSettingsService;
    private IDisposable? _timer;

    public ScanNewDownloadsNotifier(
      ILoggerFactory loggerFactory,
      IEventAggregator eventAggregator,
      IOSFacilities osFacilities,
      INotificationsManager notificationsManager,
      ITimerService timerService,
      INotificationsSettingsService notificationsSettingsService,
      ILicenseService licenseService)
    {
        _logger = loggerFactory.CreateLogger<ScanNewDownloadsNotifier>();
        _osFacilities = osFacilities;
        _notificationsManager = notificationsManager;
        _timerService = timerService;
        _notificationsSettingsService = notificationsSettingsService;

        eventAggregator.GetEvent<ScanNewDownloadsSettingsChangedEvent>().Subscribe(
            payload =>
            {
                UpdateNotificationSettings(
                    payload.Item1,
                    payload.Item2,
                    payload.Item3);
            });

        licenseService.LicenseStatePremiumChanged += (_) =>
        {
            _notificationsSettingsService.AddOrUpdate(NotificationType.ScanNewDownloads, (settings) =>
            {
                // Premium features switch this reminder off, and losing them switches it back on.
                settings.Enabled = !licenseService.HasPremiumFeatures;
                return settings;
            });
        };

        _timer = _timerService.CreateTimer(TimeSpan.FromMinutes(5),
            LaunchNotifier,
            ex => _logger.LogWarning(ex, "An exception occurred when trying to show a notification"));
    }

    public void LaunchNotifier()
    {
        var notificationSettings =
            _notificationsSettingsService.GetSettings(NotificationType.ScanNewDownloads);

        bool ableToShowNotification = CanShowNotification(notificationSettings);

        if (ableToShowNotification)
        {
            _notificationsManager.Add(new ScanNewDownloadsNotification("ScanNewDownloadsNotification"));
        }

        // Negative when the stored display time is already past, for example when the setting is
        // disabled and the time went by without a notification.
        var interval = notificationSettings.NextDisplayTime - DateTime.UtcNow;

        // After a notification, or when the time is overdue, the display time moves one stored
        // interval ahead and that interval becomes the delay. Otherwise the delay is the time
        // left: interval one day and display time three hours ahead gives a timer of three hours
        // and no change to the settings.
        if (ableToShowNotification || interval < TimeSpan.Zero)
        {
            _notificationsSettingsService.AddOrUpdate(NotificationType.ScanNewDownloads, (settings) =>
            {
                // The callback writes the stored interval into the local that the next timer uses.
                interval = settings.Interval;
                settings.NextDisplayTime = DateTime.UtcNow.Add(settings.Interval);

                return settings;
            });
        }

        _timer = _timerService.CreateTimer(interval,
            LaunchNotifier,
            ex => _logger.LogWarning(ex, "An exception occurred when trying to show a notification"));
    }

    private bool CanShowNotification(NotificationSettings notificationSettings)
    {
        if (!notificationSettings.Enabled ||
            notificationSettings.NextDisplayTime > DateTime.UtcNow)
        {
            return false;
        }

        // The threshold reaches one interval back from now: with a seven-day interval, any file
        // created in the last seven days counts.
        return CheckForFilesNewerThanThreshold(_osFacilities.GetDownloadsFolderLocation(), DateTime.UtcNow.Add(-notificationSettings.Interval));
    }

    private void UpdateNotificationSettings(bool enabled, TimeSpan interval, bool persist)
    {
        _timer?.Dispose();

        _notificationsSettingsService.AddOrUpdate(NotificationType.ScanNewDownloads, (settings) =>
        {
            settings.Enabled = enabled;
            // With persist false the stored interval is kept, but the next display time and the
            // new timer still use the passed interval.
            settings.Interval = persist ? interval : settings.Interval;
            settings.NextDisplayTime = enabled ? DateTime.UtcNow.Add(interval) : settings.NextDisplayTime;

            return settings;
        });

        if (!enabled)
        {
            return;
        }

        // This timer is created without an error callback, unlike the ones made by the constructor
        // and LaunchNotifier.
        _timer = _timerService.CreateTimer(interval,
            LaunchNotifier);
    }

    private bool CheckForFilesNewerThanThreshold(string directory, DateTime threshold)
    {
        try
        {
            // The search covers all subfolders and stops at the first file newer than the
            // threshold. If reading one file's time fails, that file is logged and skipped; if
            // listing the folder fails, the search ends and returns false.
            foreach (var file in System.IO.Directory.EnumerateFiles(directory, "*",
                         System.IO.SearchOption.AllDirectories))
            {
                try
                {
                    var creationTime = System.IO.File.GetCreationTimeUtc(file);

                    if (creationTime > threshold)
                    {
                        return true;
                    }
                }
                catch (Exception ex) when (ex is System.IO.IOException or UnauthorizedAccessException)
                {
                    _logger.LogWarning(ex, $"Failed to get creation time for file [{file}]");
                }
            }
        }
        catch (Exception ex) when (ex is System.IO.IOException or UnauthorizedAccessException or System.Security.SecurityException)
        {
            _logger.LogWarning(ex, $"Failed to enumerate content for directory [{directory}]");
        }

        return false;
    }
}
