/*
 * Chooses which expiration date to watch from the premium license state. A trial or an expired
 * trial uses the trial date, and a licensed or expired license uses the premium date; any other
 * state reports nothing. The timer and three license events all call the same LaunchNotifier, and
 * a per-UTC-day check of the matching notification type stops repeats. A license that has already
 * expired still notifies, with a negative remaining time, because only the upper bound is checked.
 */
using System;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;

namespace PelvaZo.Models.NotificationModels
{
    /// <summary>
    /// Tells the user, at most once a day, that the premium license or trial expires within a week
    /// or has expired. It checks after the startup delay and whenever the license state or the
    /// expiration date changes.
    /// </summary>
    public class LicenseNotifier
    {
        private const int DEFAULT_STARTUP_DELAY = 15;
        /// <summary>
        /// This is compared with TotalDays. Exactly 7.0 days left notifies, but 7.01 does not.
        /// </summary>
        private const int NOTIFY_DAYS_BEFORE_EXPIRATION = 7;

        private readonly ILicenseService _licenseService;
        private readonly INotificationsManager _notificationsManager;
        private readonly IDateTimeService _dateTimeService;
        private readonly ILogger<LicenseNotifier> _logger;
        private readonly IDisposable _timer;

        public LicenseNotifier(ILicenseService licenseService,
                               INotificationsManager notificationsManager,
                               ITimerService timerService,
                               ICymeTro cymeTro,
                               IDateTimeService dateTimeService,
                               ILoggerFactory loggerFactory)
        {
            _licenseService = licenseService;
            _notificationsManager = notificationsManager;
            _dateTimeService = dateTimeService;
            _logger = loggerFactory.CreateLogger<LicenseNotifier>();

            var delay = cymeTro.GetModel<NotificationsSettings>().GetStartupDelayOrDefault(DEFAULT_STARTUP_DELAY);
            _timer = timerService.CreateTimer(delay, LaunchNotifier, name: nameof(LicenseNotifier));
            _licenseService.LicenseStatePremiumChanged += _ => LaunchNotifier();
            _licenseService.PremiumExpirationDateChanged += _ => LaunchNotifier();
            _licenseService.PremiumTrialExpirationDateChanged += _ => LaunchNotifier();
        }

        public void LaunchNotifier()
        {
            var state = _licenseService.LicenseStatePremium;
            var isTrial = state is _LicenseStateEnum.LicenseStateTrial or _LicenseStateEnum.LicenseStateTrialExpired;
            var isLicense = state is _LicenseStateEnum.LicenseStateLicensed or _LicenseStateEnum.LicenseStateLicenseExpired;
            // For both trial states the trial expiration date is used. For every other state the
            // premium expiration date is used.
            var expiration = isTrial ? _licenseService.PremiumTrialExpirationDate : _licenseService.PremiumExpirationDate;
            // A state that is neither trial nor license, or a missing date, ends the check here.
            if (!(isTrial || isLicense) || !expiration.HasValue)
            {
                return;
            }

            var now = _dateTimeService.UtcNow;
            var timeRemaining = expiration.Value - now;
            // An expiration 3.25 days ahead notifies and one 10 days ahead returns. One that
            // passed 2 days ago gives −2 and also notifies.
            if (timeRemaining.TotalDays > NOTIFY_DAYS_BEFORE_EXPIRATION)
            {
                return;
            }

            // Trial and license notifications are checked as separate types. A move from trial to
            // license on the same day can therefore produce one of each.
            var type = isTrial ? NotificationType.LicenseTrialExpired : NotificationType.LicenseExpired;
            if (_notificationsManager.AnyNotificationsInRange(type, now.Date, now.Date.AddDays(1)))
            {
                return;
            }

            _logger.LogInformation("License expiration notification, {Days:F1} days remaining", timeRemaining.TotalDays);
            _notificationsManager.Add(new LicenseExpiredNotification(nameof(LicenseNotifier), timeRemaining, isTrial, _licenseService.EntitlementAutoRenew));
        }
    }
}
