/*
 * Checks once after a startup delay, and again whenever auto-renew, the grace term or the premium
 * expiration date changes. The check asks whether a failed automatic renewal still has grace time
 * left. If so, and no AutoRenewalFailed notification exists for today, it adds one. The timer and
 * all three license events call the same LaunchNotifier, and the per-day check is what keeps
 * repeated calls from stacking notifications.
 */
using System;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;

namespace PelvaZo.Models.NotificationModels
{
    /// <summary>
    /// When the automatic renewal failed, tells the user, at most once a day, how much of the grace
    /// period is left. The grace period ends GraceTermDays after the premium expiration date.
    /// </summary>
    public class GracePeriodNotifier
    {
        /// <summary>
        /// Used only when NotificationsSettings gives no startup delay of its own.
        /// </summary>
        private const int DEFAULT_STARTUP_DELAY = 15;

        private readonly ILicenseService _licenseService;
        private readonly INotificationsManager _notificationsManager;
        private readonly IDateTimeService _dateTimeService;
        private readonly ILogger<GracePeriodNotifier> _logger;
        private readonly IDisposable _timer;

        public GracePeriodNotifier(ILicenseService licenseService,
                                   INotificationsManager notificationsManager,
                                   ITimerService timerService,
                                   ICymeTro cymeTro,
                                   IDateTimeService dateTimeService,
                                   ILoggerFactory loggerFactory)
        {
            _licenseService = licenseService;
            _notificationsManager = notificationsManager;
            _dateTimeService = dateTimeService;
            _logger = loggerFactory.CreateLogger<GracePeriodNotifier>();

            var delay = cymeTro.GetModel<NotificationsSettings>().GetStartupDelayOrDefault(DEFAULT_STARTUP_DELAY);
            _timer = timerService.CreateTimer(delay, LaunchNotifier, name: nameof(GracePeriodNotifier));
            _licenseService.AutoRenewChanged += _ => LaunchNotifier();
            _licenseService.GraceTermDaysChanged += _ => LaunchNotifier();
            _licenseService.PremiumExpirationDateChanged += _ => LaunchNotifier();
        }

        public void LaunchNotifier()
        {
            // Both a failed renewal and a known expiration date are needed. Without either one
            // there is nothing to count down from.
            if (!_licenseService.AutoRenewFailed || !_licenseService.PremiumExpirationDate.HasValue)
            {
                return;
            }

            var now = _dateTimeService.UtcNow;
            // The grace end is the expiration date plus GraceTermDays. For example, an expiration
            // 11.5 days ago with 14 grace days leaves 2.5 days, logged as 2.5.
            var timeRemaining = _licenseService.PremiumExpirationDate.Value.AddDays(_licenseService.GraceTermDays) - now;
            // Once the grace end has passed, nothing is sent. The range runs from midnight of the
            // current UTC day to the next midnight, so at most one notification is added per UTC
            // day.
            if (timeRemaining <= TimeSpan.Zero ||
                _notificationsManager.AnyNotificationsInRange(NotificationType.AutoRenewalFailed, now.Date, now.Date.AddDays(1)))
            {
                return;
            }

            _logger.LogInformation("Auto renewal failed, {Days:F1} days of grace period left", timeRemaining.TotalDays);
            _notificationsManager.Add(new AutoRenewalFailedNotification(nameof(GracePeriodNotifier), timeRemaining));
        }
    }
}
