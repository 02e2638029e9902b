/*
 * Shows a scan reminder once the stored next reminder time has passed, if reminders are enabled in
 * scan settings. Checks run a minute after construction, on each ScanReminderEvent, on timers
 * scheduled for the stored time, and after each finished scan. A finished scan sets the next
 * reminder to the last scan time plus the reminder interval in days. While the main window is
 * open, the reminder is deferred by a day rather than shown. When premium features are absent and
 * silent protection is off, license changes turn reminders on with a 30-day interval.
 */
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Events;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Microsoft.Extensions.Logging;
using Prism.Events;
using System;

namespace PelvaZo.Models.NotificationModels;

public class ScanReminderNotifier
{
    private readonly IEventAggregator _eventAggregator;
    private readonly INotificationsManager _notificationsManager;
    private readonly ICymeTro _cymeTro;
    private readonly ILogger _logger;
    private readonly IScanService _scanService;
    private readonly IScannerController _scannerController;
    private readonly ITimerService _timerService;
    private readonly ILicenseService _licenseService;

    private bool _isMainWindowOpen;
    private IDisposable? _timer;
    private readonly string _rootTelemetry = nameof(ScanReminderNotification);

    public ScanReminderNotifier(IEventAggregator eventAggregator,
                                INotificationsManager notificationsManager,
                                ICymeTro cymeTro,
                                ILoggerFactory loggerFactory,
                                IScannerController scannerController,
                                IScanService scanService,
                                ITimerService timerService,
                                ILicenseService licenseService)
    {
        _eventAggregator = eventAggregator;
        _notificationsManager = notificationsManager;
        _cymeTro = cymeTro;
        _logger = loggerFactory.CreateLogger<ScanReminderNotifier>();
        _scanService = scanService;
        _scannerController = scannerController;
        _timerService = timerService;
        _licenseService = licenseService;

        _eventAggregator.GetEvent<MainWindowOpened>().Subscribe(_ => { _isMainWindowOpen = true; });
        _eventAggregator.GetEvent<MainWindowClosed>().Subscribe(() => { _isMainWindowOpen = false; });

        _scanService.ScanStateChanged += (scanState) =>
        {
            ScanStateChanged(scanState);
        };

        _eventAggregator.GetEvent<ScanReminderEvent>().Subscribe(LaunchNotifier);
        _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;

        // The first check runs one minute after construction.
        _timer = _timerService.CreateTimer(TimeSpan.FromMinutes(1),
            LaunchNotifier);
    }

    public void LaunchNotifier()
    {
        var scanSettings = _cymeTro.GetModel<ScanSettings>();
        if (scanSettings.ScanReminder)
        {
            var firstNotificationTime = scanSettings.NextScanReminderTimeUtc;
            var now = DateTime.UtcNow;
            if (now > firstNotificationTime)
            {
                if (_isMainWindowOpen)
                {
                    // With the window open, the reminder moves one day ahead and the method runs
                    // again, so that it schedules a timer for the new time rather than showing
                    // anything.
                    _cymeTro.AddOrUpdate<ScanSettings>(settings =>
                        settings.NextScanReminderTimeUtc = DateTime.UtcNow.AddDays(1));
                    LaunchNotifier();
                }
                else
                {
                    // The stored reminder time is left as is here.
                    ShowScanReminderNotification();
                }
            }
            else
            {
                // A wait longer than the int limit is capped: 40 days is about 3.46 billion ms,
                // above 2,147,483,647, so the timer fires after about 24.8 days and this method
                // computes the remaining time again.
                var timeout = (firstNotificationTime - now).TotalMilliseconds;
                //max int value is ~24 days
                if(timeout > int.MaxValue)
                {
                    timeout = int.MaxValue;
                }

                // Disposing first leaves a single pending timer from this method.
                _timer?.Dispose();
                _timer = _timerService.CreateTimer(TimeSpan.FromMilliseconds(timeout), LaunchNotifier);
                _logger.LogInformation($"Next scan reminder notification scheduled in [{timeout}]");
            }
        }
    }

    private void OnLicenseStatePremiumChanged(Draberia.Protection.Interop._LicenseStateEnum newLicenseState)
    {
        // Only acts when premium features are absent.
        if (_licenseService.HasPremiumFeatures)
        {
            return;
        }

        var scanSettings = _cymeTro.GetModel<ScanSettings>();
        if (scanSettings.SilentProtectionEnabled)
        {
            return;
        }

        if (!scanSettings.ScanReminder)
        {
            // Reminders already on keep their interval, and only a disabled reminder gets the
            // 30-day default.
            _cymeTro.AddOrUpdate<ScanSettings>(settings =>
            {
                settings.ScanReminder = true;
                settings.ScanReminderInterval = 30;
            });
        }
    }

    private void ShowScanReminderNotification()
    {
        _logger.LogInformation("Showing scan reminder notification");
        _notificationsManager.Add(new ScanReminderNotification(_rootTelemetry));
    }

    private void ScanStateChanged(ScanState scanState)
    {
        if (scanState is ScanState.ResultsDisplaying or ScanState.NoThreatsFound)
        {
            var lastScanTimeUtc = _scannerController.GetLastScanTimeUtc();
            // Without a recorded last scan time, the current time is used as the base.
            var lastScanTime = lastScanTimeUtc ?? DateTime.UtcNow;

            _cymeTro.AddOrUpdate<ScanSettings>(settings =>
                settings.NextScanReminderTimeUtc = lastScanTime.AddDays(settings.ScanReminderInterval));

            LaunchNotifier();
        }
    }
}
