/*
 * Sends Amplitude telemetry across a tray notification's lifecycle: triggered, shown and closed.
 * The constructor wires all three paths. It subscribes to the custom tray service's displayed and
 * closed events and registers with the notifications manager for created raw notifications. The
 * displayed and closed events carry only an id, so those handlers reload the notification through
 * the notifications service before they build properties. Every path skips sending when the mapped
 * Content is null or empty.
 */
using System;
using PelvaZo.Tray.Interfaces;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Dto.Models;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Notifications;
using PelvaZo.Extensions;

namespace PelvaZo.Tray.Services
{
    public class TrayNotificationTelemetryService : ITrayNotificationTelemetryService
    {
        private readonly ICustomTrayNotificationService _customTrayNotificationService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly INotificationsService _notificationsService;
        private readonly ILogger _logger;
        public TrayNotificationTelemetryService(
            ICustomTrayNotificationService customTrayNotificationService,
            IAmplitudeService amplitudeService,
            INotificationsService notificationsService,
            ILoggerFactory loggerFactory,
            INotificationsManager notificationsManager,
            IWindowsNotificationsFilterService windowsNotificationsFilterService)
        {
            _customTrayNotificationService = customTrayNotificationService;
            _amplitudeService = amplitudeService;
            _customTrayNotificationService.NotificationClosed += OnNotificationClosed;
            _customTrayNotificationService.NotificationDisplayed += OnNotificationDisplayed;
            _notificationsService = notificationsService;
            _logger = loggerFactory.CreateLogger<TrayNotificationTelemetryService>();
            // Registers OnNotificationTriggered for Created changes of IRawNotification items. The
            // identity lambda hands each item on unchanged, and the filter service's Filter method
            // is supplied alongside it.
            notificationsManager.Subscribe<IRawNotification>(ItemChangeType.Created, OnNotificationTriggered, notification => notification, windowsNotificationsFilterService.Filter);
        }
        /// <summary>
        /// This handler receives the notification object directly, so it needs no lookup. It has no
        /// try/catch, so exceptions propagate to whatever invoked it.
        /// </summary>
        private void OnNotificationTriggered(IRawNotification rawNotification)
        {
            var properties = rawNotification.ToNotificationTelemetryEventProperties();
            // When the mapped Content is null or empty, no event is sent; the show and close paths
            // use the same guard.
            if (string.IsNullOrEmpty(properties.Content))
            {
                return;
            }
            _amplitudeService.AddEvent("Trigger Notification", properties);

        }


        private void OnNotificationDisplayed(string id)
        {
            try
            {
                // Only the id arrives with the event, so the notification is looked up again. A
                // null result logs a warning and sends nothing.
                var rawNotification = _notificationsService.FindById(id);
                if (rawNotification is null)
                {
                    _logger.LogWarning($"Notification not found in DB  ID:${id}");
                    return;
                }

                var properties = rawNotification.ToNotificationTelemetryEventProperties();
                if (string.IsNullOrEmpty(properties.Content))
                {
                    return;
                }
                _amplitudeService.AddEvent("Show Notification", properties);
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and swallowed, so telemetry failures never
                // propagate back to the tray notification service.
                _logger.LogWarning(ex, $"Exception thrown while trying to send telemetry for show notification: ${ex.Message}");
            }
        }

        private void OnNotificationClosed(string id, string closeReason, string ctaName)
        {
            try
            {
                var rawNotification = _notificationsService.FindById(id);
                if (rawNotification is null)
                {
                    _logger.LogWarning($"Notification not found in DB  ID:${id}");
                    return;
                }

                // closeReason is reported as the Source property of the event.
                SendCloseNotificationTelemetry(rawNotification, closeReason, ctaName);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, $"Exception thrown while trying to send telemetry for show notification: ${ex.Message}");
            }
        }

        /// <summary>
        /// Source and CtaName are set before the Content check, so they never affect whether the
        /// event is sent; only Content decides that.
        /// </summary>
        private void SendCloseNotificationTelemetry(IRawNotification rawNotification, string source = null, string ctaName = null)
        {
            var properties = rawNotification.ToNotificationTelemetryEventProperties();
            properties.Source = source;
            properties.CtaName = ctaName;
            if (string.IsNullOrEmpty(properties.Content))
            {
                return;
            }
            _amplitudeService.AddEvent("Close Notification", properties);
        }
    }
}
