/*
 * Shows one trial lifecycle notification per window of days as a premium, non-plus trial nears its
 * expiration date, and schedules itself to wake at the start of the next window. The constructor
 * arms a startup timer and subscribes to premium license changes, and both of these call
 * LaunchNotifier. LaunchNotifier maps the days left in the trial to a notification type through
 * the interval table. It passes that type to EmitLifecycleNotification, which filters out earlier
 * notifications in the same window, the marketing preference and customization flags, and then
 * reschedules the single timer held in _timer. All times come from the date-time service's UtcNow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Microsoft.Extensions.Logging;
using Draberia.Protection.Interop;
using PelvaZo.Services.Enums;

namespace PelvaZo.Models.NotificationModels
{
    public class TrialLifecycleNotifier
    {
        private readonly ILicenseService _licenseService;
        private readonly INotificationsManager _notificationsManager;
        private readonly ITimerService _timerService;
        private readonly ICymeTro _cymeTro;
        private readonly ICustomizationService _customizationService;
        private readonly ILogger<TrialLifecycleNotifier> _logger;

        private readonly IDateTimeService _dateTimeService;
        /// <summary>
        /// Holds the one pending check: it starts as the startup timer and is disposed and replaced
        /// each time UpdateLifecycleTimerCheck finds a later window.
        /// </summary>
        private IDisposable _timer;

        // The default delay before the trial lifecycle notifier starts across app boots
        private const int DEFAULT_STARTUP_DELAY = 15;

        // Each notification type maps to the interval, in days left in the trial, during which it may be shown:
        // from daysUntilTrialEnd down to (but excluding) daysUntilExpirationEnd.
        private readonly IReadOnlyDictionary<LifecycleNotificationType, (int daysUntilTrialEnd, int daysUntilExpirationEnd)>
            _intervals =
                new Dictionary<LifecycleNotificationType, (int daysUntilTrialEnd, int daysUntilExpirationEnd)>
                    {
                        { LifecycleNotificationType.Day2, (13, 12) },

                        { LifecycleNotificationType.Day3, (12, 11) },

                        { LifecycleNotificationType.Day4, (11, 10) },

                        { LifecycleNotificationType.Day5, (10, 9) },

                        { LifecycleNotificationType.Day6, (9, 8) },

                        { LifecycleNotificationType.Legacy, (7, 6) }
                    };


        public TrialLifecycleNotifier(ILicenseService licenseService,
                                       INotificationsManager notificationsManager,
                                       ILoggerFactory loggerFactory,
                                       ITimerService timerService,
                                       ICymeTro cymeTro,
                                       ICustomizationService customizationService,
                                       IDateTimeService dateTimeService)
        {
            _licenseService = licenseService;
            _notificationsManager = notificationsManager;
            _timerService = timerService;
            _cymeTro = cymeTro;
            _logger = loggerFactory.CreateLogger<TrialLifecycleNotifier>();
            _customizationService = customizationService;
            _dateTimeService = dateTimeService;

            // Delay the initial boot until we have booted up and can respond to the premium changed event
            // We need the events to be ready to properly handle the scenario where we should not be allowing lifecycle
            var delayNotifier =
                _cymeTro.GetModel<NotificationsSettings>()
                    .GetStartupDelayOrDefault(DEFAULT_STARTUP_DELAY);

            // The first check waits for the configured startup delay, or DEFAULT_STARTUP_DELAY
            // when the settings give none, rather than running during construction.
            _timer = _timerService.CreateTimer(
                delayNotifier,
                LaunchNotifier,
                name: nameof(TrialLifecycleNotifier));
            // A license change can call LaunchNotifier before the startup timer fires; if a later
            // window exists, UpdateLifecycleTimerCheck then disposes the startup timer while
            // scheduling the next check, so that timer does not run.
            _licenseService.LicenseStatePremiumChanged += new Action<_LicenseStateEnum>(LicenseStatePremiumChangedHandler);
        }

        /// <summary>
        /// Outside a premium, non-plus trial this only logs and schedules nothing new. Inside such
        /// a trial it emits the notification for the current window, if any, and then reschedules.
        /// </summary>
        public void LaunchNotifier()
        {
            _logger.Info("Trial Lifecycle Notification check starting");
            if (_licenseService.LicenseStatePremium == _LicenseStateEnum.Trial &&
                !_licenseService.IsPlusTrial)
            {
                // Only notify if we are on premium trial and not in eval notification
                if (TryGetNotificationTypeAndInterval(
                        _dateTimeService.UtcNow,
                        out LifecycleNotificationType type,
                        out DateTime start,
                        out DateTime end))
                {
                    EmitLifecycleNotification(type, start, end);
                }

                // Rescheduling runs even when no window matched. For example, with 20 days left no
                // window applies yet, and the timer is set to wake 13 days before expiry, when
                // Day2 starts.
                UpdateLifecycleTimerCheck();
            }
            _logger.Info("Trial Lifecycle Notification check completed");
        }

        /// <summary>
        /// Applies three filters in order before adding the notification: an existing
        /// TrialLifecycle notification within [start, end], the marketing preference for Day3 and
        /// Legacy, and the HideLifecycleMessaging customization.
        /// </summary>
        private void EmitLifecycleNotification(LifecycleNotificationType notificationType,
                                               DateTime start,
                                               DateTime end)
        {
            // Because start and end are the absolute bounds of the current window, a second check
            // in the same window skips the notification instead of showing it twice. That second
            // check can come from the startup timer after a restart or from a license change.
            if (_notificationsManager.AnyNotificationsInRange(NotificationType.TrialLifecycle, start, end))
            {
                // We have already shown the notification for this interval
                _logger.Info($"LCM was previously triggered for interval [{start} - {end}]. Skipping...");
                return;
            }

            if ((notificationType == LifecycleNotificationType.Day3
                || notificationType == LifecycleNotificationType.Legacy)
                && !_cymeTro.GetModel<NotificationsSettings>().MarketingNotifications)
            {
                // Some of the notifications are considered Marketing, and will be disabled by a preference toggle
                _logger.Info($"Skipped showing Trial Lifecycle Notification type: {notificationType}. User has disabled Marketing Notifications.");
                return;
            }

            // The customization list is read once and serves both the hide flag and the control
            // telemetry flag below.
            var lifecycleCustomizations = _customizationService.GetCustomizations(CustomizableModule.LicenseCenter);
            if (lifecycleCustomizations.Contains(CustomizationType.HideLifecycleMessaging))
            {
                // Lifecycle messaging has been turned off via a customization flag
                _logger.Info($"Skipped showing Trial Lifecycle Notification: {notificationType}. Customization turned this off via client flag.");
                return;
            }

            var hasControlTelemetry = lifecycleCustomizations.Contains(CustomizationType.LifecycleControlMessaging);
            var notification = Create(notificationType, hasControlTelemetry);

            _notificationsManager.Add(notification);
        }

        /// <summary>
        /// Creates a new TrialLifecycleNotification. This will add extra LCM telemetry variant keys and values dependent
        /// on the control group returned in GetCustomizations
        /// </summary>
        private TrialLifecycleNotification Create(LifecycleNotificationType type, bool hasControlTelemetry)
        {
            // The notification name comes from GetTelemetryStringFromType. Without the control
            // flag, Variant and ExperimentId are both empty strings.
            return new TrialLifecycleNotification(GetTelemetryStringFromType(type), type)
            {
                Variant = hasControlTelemetry ? "control" : string.Empty,
                ExperimentId = hasControlTelemetry ? "SOLSALIX-10247" : string.Empty
            };
        }

        /// <summary>
        /// Computes the delay from UtcNow to the start of the next window and replaces the current
        /// timer with one that calls LaunchNotifier at that moment. When no later window exists, or
        /// the expiration date is missing or past, it returns and leaves _timer as it is.
        /// </summary>
        private void UpdateLifecycleTimerCheck()
        {
            var now = _dateTimeService.UtcNow;
            if (!TryGetNextNotificationStartInterval(
                    now,
                    out DateTime start))
            {
                _logger.Info("No need for LCM timer anymore");
                return;
            }

            // Example: with 12.5 days left the next window is Day3, which starts 12 days before
            // expiry, so timeToNotify is half a day.
            var timeToNotify = start - now;
            // Disposing before creating keeps a single pending check in _timer.
            _timer?.Dispose();
            _timer = _timerService.CreateTimer(
                timeToNotify,
                LaunchNotifier,
                name: nameof(TrialLifecycleNotifier)
                );

            _logger.Info($"Next Trial Lifecycle Notification check scheduled in [{timeToNotify}]");
        }

        /// <summary>
        /// Returns the notification type whose interval contains the given time left in the trial,
        /// or Unknown when no interval matches.
        /// </summary>
        private (LifecycleNotificationType type, (int daysUntilTrialEnd, int daysUntilExpirationEnd) interval)
            GetNotificationIntervalData(TimeSpan timeLeftInTrial)
        {
            // The first entry whose range (daysUntilExpirationEnd, daysUntilTrialEnd] holds the
            // fractional days left wins. The ranges do not overlap, so order does not change the
            // result. With 12 days left, Day2 fails (12 is not above 12) and Day3 matches. Both 8
            // days left, which falls in the gap between Day6 and Legacy, and 14 days left, which
            // is before Day2, give Unknown.
            foreach (var (type, interval) in _intervals)
            {
                if (interval.daysUntilTrialEnd >= timeLeftInTrial.TotalDays &&
                    timeLeftInTrial.TotalDays > interval.daysUntilExpirationEnd)
                {
                    return (type, interval);
                }
            }

            return (LifecycleNotificationType.Unknown, (0, 0));
        }

        /// <summary>
        /// We use this method for updating the notification timer. The difference between the NotificationType method and this one,
        /// is that there is extra logic to calculate the next notification without including the previous notification interval
        /// </summary>
        private (LifecycleNotificationType type, (int daysUntilTrialEnd, int daysUntilExpirationEnd) interval)
            GetNextNotificationIntervalData(TimeSpan timeLeftInTrial)
        {
            // Walks neighbouring pairs of entries by position, and for the table above that runs
            // from Day2 to Legacy. Before a window starts it returns that window; inside a window,
            // or in the gap after it, it returns the following window. Example: 8.5 days left is
            // inside Day6 (9 to 8), so Legacy is returned. Exactly 12 days left passes no test for
            // Day2, and inside Day3 it returns Day4.
            for (var i = 0; i < _intervals.Count - 1; ++i)
            {
                var (intervalType, intervalData) = _intervals.ElementAt(i);
                var (nextIntervalType, nextIntervalData) = _intervals.ElementAt(i + 1);

                if (timeLeftInTrial.TotalDays > intervalData.daysUntilTrialEnd)
                {
                    return (intervalType, intervalData);
                }
                    
                if (intervalData.daysUntilTrialEnd >= timeLeftInTrial.TotalDays &&
                    timeLeftInTrial.TotalDays > intervalData.daysUntilExpirationEnd )
                {
                    return (nextIntervalType, nextIntervalData);
                }

                if (intervalData.daysUntilExpirationEnd >= timeLeftInTrial.TotalDays &&
                    timeLeftInTrial.TotalDays > nextIntervalData.daysUntilTrialEnd)
                {
                    return (nextIntervalType, nextIntervalData);
                }
            }

            // This is reached when the days left fall inside the last window or below it, such as
            // 7 or 3 days. Rescheduling then stops.
            return (LifecycleNotificationType.Unknown, (0, 0));
        }

        /// <summary>
        /// Fails when the license service has no premium expiration date or that date is already
        /// past. Zero time left still counts as being in the trial.
        /// </summary>
        private bool TryGetTimeLeftInPremiumTrial(DateTime utcDateTime, out DateTime premiumTrialExpirationDate, out TimeSpan timeLeftInTrial)
        {
            premiumTrialExpirationDate = default;
            timeLeftInTrial = default;

            if (_licenseService.PremiumTrialExpirationDate == null)
            {
                _logger.Warning("Premium trial expiration date is null.");
                return false;
            }

            premiumTrialExpirationDate = _licenseService.PremiumTrialExpirationDate.Value;
            // The difference is fractional, so half a day before expiry gives TotalDays of 0.5,
            // which the interval checks compare against whole-day bounds.
            timeLeftInTrial = premiumTrialExpirationDate - utcDateTime;

            if (timeLeftInTrial < TimeSpan.Zero)
            {
                _logger.Warning($"Premium trial already expired on [{premiumTrialExpirationDate}]");
                return false;
            }

            return true;
        }

        private bool TryGetNotificationTypeAndInterval(
            DateTime utcDateTime,
            out LifecycleNotificationType type,
            out DateTime start,
            out DateTime end)
        {
            start = default;
            end = default;
            type = LifecycleNotificationType.Unknown;

            if (!TryGetTimeLeftInPremiumTrial(utcDateTime, out DateTime premiumTrialExpirationDate, out TimeSpan timeLeftInTrial))
            {
                return false;
            }

            (type, var interval) = GetNotificationIntervalData(timeLeftInTrial);

            if (type == LifecycleNotificationType.Unknown)
            {
                _logger.Info($"Notification not available for time span [{timeLeftInTrial}]");
                return false;
            }

            // Converts the window back to absolute times. For Day2, start is 13 days and end is 12
            // days before expiry, and EmitLifecycleNotification searches this range for earlier
            // notifications.
            start = premiumTrialExpirationDate.AddDays(-interval.daysUntilTrialEnd);
            end = premiumTrialExpirationDate.AddDays(-interval.daysUntilExpirationEnd);

            return true;
        }

        private bool TryGetNextNotificationStartInterval(DateTime date, out DateTime start)
        {
            start = default;
            if (!TryGetTimeLeftInPremiumTrial(date, out DateTime premiumTrialExpirationDate, out TimeSpan timeLeftInTrial))
            {
                return false;
            }

            var (type, interval) = GetNextNotificationIntervalData(timeLeftInTrial);

            if (type == LifecycleNotificationType.Unknown)
            {
                _logger.Info($"Notification not available for time span [{timeLeftInTrial}]");
                return false;
            }

            // Only the start is returned, because it is the moment the next check is scheduled
            // for.
            start = premiumTrialExpirationDate.AddDays(-interval.daysUntilTrialEnd);

            return true;
        }

        private string GetTelemetryStringFromType(LifecycleNotificationType type)
        {
            // Legacy uses the day8 key, while Unknown and any other value give an empty string.
            return type switch
            {
                LifecycleNotificationType.Day2 => "day2TrialLifecycleMessage",
                LifecycleNotificationType.Day3 => "day3TrialLifecycleMessage",
                LifecycleNotificationType.Day4 => "day4TrialLifecycleMessage",
                LifecycleNotificationType.Day5 => "day5TrialLifecycleMessage",
                LifecycleNotificationType.Day6 => "day6TrialLifecycleMessage",
                LifecycleNotificationType.Legacy => "day8TrialLifecycleMessage",
                _ => string.Empty
            };
        }

        /// <summary>
        /// Re-runs the lifecycle check when the premium license state changes to a (non-plus) trial
        /// </summary>
        private void LicenseStatePremiumChangedHandler(_LicenseStateEnum newState)
        {
            // Uses the same gate as LaunchNotifier. A change to any other state is ignored and
            // leaves any scheduled timer in place.
            if (newState == _LicenseStateEnum.Trial && !_licenseService.IsPlusTrial)
            {
                _logger.Info("Updating Trial Lifecycle Notification check due to license state change");
                LaunchNotifier();
            }
        }
    }
}
