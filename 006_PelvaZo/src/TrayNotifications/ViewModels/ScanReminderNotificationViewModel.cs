/*
 * Handles the user's response to a scan-reminder tray notification, and its view shows fixed
 * content because OnNotify reads nothing. Close and Open both go through ScanReminderAction, which
 * flags a user close, closes the notification and reschedules the next reminder in ScanSettings
 * via _cymeTro before publishing ScanReminderEvent. Open additionally asks for the main window,
 * while "don't show again" turns reminders off, reports the settings change to telemetry and
 * publishes the same event. Auto-dismissal only logs and leaves the schedule unchanged.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;

namespace PelvaZo.TrayNotifications.ViewModels
{
    public class ScanReminderNotificationViewModel : BindableBase, INotificationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ICymeTro _cymeTro;
        private readonly ICustomTrayNotificationService _customTrayNotificationService;
        private readonly ISettingsTelemetryService _settingsTelemetryService;
        private readonly ILogger _logger;
        private DelegateCommand _closeCommand;
        private DelegateCommand _autoDismissedCommand;
        private DelegateCommand _openCommand;
        private DelegateCommand<string> _dontShowAgainCommand;

        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(CloseClicked));
        public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ?? (_autoDismissedCommand = new DelegateCommand(AutoDismissed));
        public DelegateCommand OpenCommand => _openCommand ?? (_openCommand = new DelegateCommand(OpenButtonClicked));
        public DelegateCommand<string> DontShowAgainCommand => _dontShowAgainCommand ?? (_dontShowAgainCommand = new DelegateCommand<string>(ExecuteDontShowAgainCommand));

        private bool _closedByUserInteraction;

        /// <summary>
        /// The user-driven paths set this to true, while AutoDismissed leaves it false.
        /// </summary>
        public bool ClosedByUserInteraction
        {
            get => _closedByUserInteraction;
            private set => SetProperty(ref _closedByUserInteraction, value);
        }

        public ScanReminderNotificationViewModel(
            IEventAggregator eventAggregator,
            ICymeTro cymeTro,
            ICustomTrayNotificationService customTrayNotificationService,
            ISettingsTelemetryService settingsTelemetryService,
            ILoggerFactory loggerFactory)
        {
            _eventAggregator = eventAggregator;
            _cymeTro = cymeTro;
            _customTrayNotificationService = customTrayNotificationService;
            _settingsTelemetryService = settingsTelemetryService;
            _logger = loggerFactory.CreateLogger<ScanReminderNotificationViewModel>();
        }

        /// <summary>
        /// Nothing is read from the parameters, so whatever the caller passes has no effect on this
        /// notification.
        /// </summary>
        public void OnNotify(NavigationParameters parameters)
        {
        }

        private void AutoDismissed()
        {
            _logger.Info("Scan Reminder Notification auto dismissed.");
        }

        /// <summary>
        /// Closing reschedules with the default delay of zero, which ScanReminderAction turns into
        /// the configured interval in days.
        /// </summary>
        private void CloseClicked()
        {
            ScanReminderAction(string.Empty, "close_clicked");
        }

        /// <summary>
        /// The notification is closed and the reminder rescheduled before the main-window request
        /// is published, with OpenReason.Notification as the reason.
        /// </summary>
        private void OpenButtonClicked()
        {
            // 86400 seconds is 24 hours, so the next reminder comes one day after opening.
            ScanReminderAction("buttonOpen", "cta1_clicked", 86400);
            _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.Notification);
        }

        /// <summary>
        /// Closes with "cta2_clicked" and the view's automation id, sets ScanReminder to false,
        /// reports the settings change to telemetry and then publishes ScanReminderEvent. Unlike
        /// the other paths, it does not touch NextScanReminderTimeUtc.
        /// </summary>
        private void ExecuteDontShowAgainCommand(string automationId)
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta2_clicked", automationId);
            _cymeTro.AddOrUpdate<ScanSettings>(settings =>
            {
                settings.ScanReminder = false;
            });
            _settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationScanHasNotRun");
            _eventAggregator.GetEvent<ScanReminderEvent>().Publish();
        }

        /// <summary>
        /// Shared by the close and open paths. It marks the close as user-driven, closes with the
        /// given reason code and control name, updates the next reminder time, and publishes
        /// ScanReminderEvent after the update call.
        /// </summary>
        private void ScanReminderAction(string ctaName, string source, int remindInSec = 0)
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification(source, ctaName);
            _cymeTro.AddOrUpdate<ScanSettings>(settings =>
            {
                // A remindInSec of 0 selects the configured interval in days, so with
                // ScanReminderInterval 7 the next reminder is now plus 7 days. Any other value is
                // taken as seconds from now, for example 86400 gives one day.
                settings.NextScanReminderTimeUtc = remindInSec == 0 ? DateTime.UtcNow.AddDays(settings.ScanReminderInterval) :
                DateTime.UtcNow.AddSeconds(remindInSec);
            });
            _eventAggregator.GetEvent<ScanReminderEvent>().Publish();
        }
    }
}
