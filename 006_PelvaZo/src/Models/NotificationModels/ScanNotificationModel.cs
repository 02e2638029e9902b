/*
 * Tracks one scan at a time to decide when to post the scan-complete notification and what it
 * reports. A scan start resets the flags, reattaches the scan-state and threat handlers and reads
 * the auto clean option. Threat events record that something was found and whether every detection
 * so far is a PUP or PUM. When the scan ends, the notification is posted at once unless auto clean
 * is on and threats were found; in that case a completed clean posts it. A cleanup error while the
 * main window is closed opens the window on the scanner instead.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Events;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using ScanCompleteNotification = PelvaZo.Services.Dto.Notifications.ScanNotification;
using Prism.Events;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Models.NotificationModels;

public class ScanNotificationModel
{
    private readonly IScanService _scanService;
    private readonly IEventAggregator _eventAggregator;
    private bool _hasDetections;
    private bool _pupOrPumOnly;
    private bool _autoClean;
    private bool _isMainWindowOpen;
    private bool _subscribedToThreatDetected;
    private readonly INotificationsManager _notificationsManager;
    /// <summary>
    /// Name passed to each notification as its telemetry root.
    /// </summary>
    private readonly string _rootTelemetry = nameof(ScanCompleteNotification);

    public ScanNotificationModel(ICleanService cleanService, IScanService scanService,
                                 IEventAggregator eventAggregator, INotificationsManager notificationsManager)
    {
        _scanService = scanService;
        _eventAggregator = eventAggregator;
        _notificationsManager = notificationsManager;

        cleanService.CleanStateChanged += OnCleanStateChanged;

        _scanService.ScanStartedEvent += OnScanStartedEvent;

        // Kept current from window events so cleanup errors open the window only when it is not
        // already open.
        _eventAggregator.GetEvent<MainWindowOpened>().Subscribe(_ => { _isMainWindowOpen = true; });
        _eventAggregator.GetEvent<MainWindowClosed>().Subscribe(() => { _isMainWindowOpen = false; });

        ResetValues();
    }

    private void OnScanStartedEvent()
    {
        ResetValues();
        // Detaching before attaching stops a handler from being attached twice when a new scan
        // starts before the previous one reached a finished state.
        UnSubscribeFromEvents();
        SubscribeToEvents();
        // With auto clean on, the completion notification of a scan that found threats waits for
        // the clean to finish, not for the scan results.
        _autoClean = _scanService.AutoClean();
    }

    private void SubscribeToEvents()
    {
        _scanService.ScanStateChanged += OnScanStateChanged;
        SubscribeToThreatDetectedEvent();
    }

    private void UnSubscribeFromEvents()
    {
        _scanService.ScanStateChanged -= OnScanStateChanged;
        UnSubscribeFromThreatDetectedEvent();
    }

    private void SubscribeToThreatDetectedEvent()
    {
        _scanService.ThreatDetectedEvent += OnThreatDetectedEvent;
        // The flag lets the threat handler be detached early from inside its own handler and still
        // be safe to detach again when the scan ends.
        _subscribedToThreatDetected = true;
    }

    private void UnSubscribeFromThreatDetectedEvent()
    {
        if (_subscribedToThreatDetected)
        {
            _scanService.ThreatDetectedEvent -= OnThreatDetectedEvent;
            _subscribedToThreatDetected = false;
        }
    }

    private void OnThreatDetectedEvent(ThreatDetectedEvent threat)
    {
        _hasDetections = true;

        // A name starting with PUP or PUM keeps the flag set. Any other name clears it for good,
        // and further threats cannot change either flag, so the handler detaches.
        if (_pupOrPumOnly &&
            !threat.ThreatName.StartsWith(nameof(ThreatCategory.PUP)) &&
            !threat.ThreatName.StartsWith(nameof(ThreatCategory.PUM)))
        {
            _pupOrPumOnly = false;
            UnSubscribeFromThreatDetectedEvent();
        }
    }

    private void OnScanStateChanged(ScanState scanState)
    {
        switch (scanState)
        {
            case ScanState.ResultsDisplaying:
            case ScanState.NoThreatsFound:
            {
                // With auto clean on and detections present, the notification waits for a
                // completed clean in OnCleanStateChanged.
                if (!_autoClean || !_hasDetections)
                {
                    DisplayScanCompleteNotification();
                }

                break;
            }
            case ScanState.CleanupError:
            {
                if (!_isMainWindowOpen)
                {
                    HandleScanningError();
                }

                break;
            }
        }

        // A cleanup error also ends tracking, so later state changes are ignored until the next
        // scan start.
        bool isScanFinished = scanState is ScanState.ResultsDisplaying or ScanState.NoThreatsFound or ScanState.CleanupError;

        if (isScanFinished)
        {
            UnSubscribeFromEvents();
        }
    }

    private void HandleScanningError()
    {
        ShowUIAndNavigateToScanner();
    }

    private void DisplayScanCompleteNotification()
    {
        _notificationsManager.Add(new ScanNotification(_rootTelemetry, _hasDetections, _autoClean, _pupOrPumOnly));
    }

    private void ShowUIAndNavigateToScanner()
    {
        _eventAggregator.GetEvent<MainWindowOpenRequested>()
            .Publish(OpenReason.Notification, PrimaryModalType.Scanner, null);
    }

    private void OnCleanStateChanged(CleanStateChangeDetails cleanStateDetails)
    {
        switch (cleanStateDetails.ClientType)
        {
            // Only these client types and the four completed clean states lead to a notification,
            // and only when the current scan had auto clean on.
            case _ClientType._CT_SOLSALIX:
            case _ClientType._CT_MBAE:
            case _ClientType._CT_MBAC:
            case _ClientType._CT_MBAV_DOWNLOADED:
            case _ClientType._CT_MBAV:
            {
                switch (cleanStateDetails.CleanState)
                {
                    case _CleanState.CS_COMPLETED:
                    case _CleanState.CS_COMPLETED_NO_RESTART:
                    case _CleanState.CS_COMPLETED_RESTART_FAILED:
                    case _CleanState.CS_COMPLETED_RESTART_REQUIRED:
                        if (_autoClean)
                        {
                            DisplayScanCompleteNotification();
                        }
                        break;
                }

                break;
            }
        }
    }

    private void ResetValues()
    {
        // The PUP/PUM-only flag starts true and can only be cleared by a threat outside those two
        // categories.
        _pupOrPumOnly = true;
        _hasDetections = false;
        _autoClean = false;
    }
}
