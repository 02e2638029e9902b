/*
 * Decides whether two subscription dialogs should appear. It reads license state from
 * ILicenseService and keeps "last shown" timestamps in ApplicationSettings through _cymeTro.
 * ShowSubscriptionExpirationModal handles premium licenses without auto-renew that are close to
 * expiry, at most once per UTC day, and records the showing itself. ShowAutoRenewFailedDialog
 * handles a failed auto-renew during the grace period and picks a dialog type by how much grace is
 * left. It leaves that type in AutoRenewFailedDialogType, so read the property after calling the
 * method.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Draberia.Protection.Interop;
using System;

namespace PelvaZo.Services
{
    public class SubscriptionService : ISubscriptionService
    {
        private readonly ILogger _logger;
        private readonly ILicenseService _licenseService;
        private readonly ICymeTro _cymeTro;
        private readonly IDateTimeService _dateTimeService;
        private AutoRenewFailedDialogType _dialogType;

        public SubscriptionService(ILoggerFactory loggerFactory, ILicenseService licenseService, ICymeTro cymeTro, IDateTimeService dateTimeService)
        {
            _logger = loggerFactory.CreateLogger<SubscriptionService>();
            _licenseService = licenseService;
            _cymeTro = cymeTro;
            _dateTimeService = dateTimeService;
        }

        public bool ShowSubscriptionExpirationModal()
        {
            var licensePremiumState = _licenseService.LicenseStatePremium;

            // Exit if not valid Premium or if Autorenewable
            if ((licensePremiumState != _LicenseStateEnum.LICENSE_STATE_PREMIUM &&
                licensePremiumState != _LicenseStateEnum.LICENSE_STATE_PREMIUM_EXPIRING) ||
                _licenseService.EntitlementAutoRenew == true ||
                _licenseService.PremiumExpirationDate == null
            )
            {
                return false;
            }

            // Fractional days until expiry, negative once it has passed. For example, an expiry
            // 10.5 days away gives 10.5.
            var daysRemaining = (_licenseService.PremiumExpirationDate - DateTime.UtcNow)?.TotalDays;
            // The window is (-1, 30]. At 30.0 days out the dialog shows and at 30.1 it does not.
            // It keeps showing until one full day after expiry.
            bool isWithinExpireionWindow = daysRemaining <= 30 && daysRemaining > -1;
            var lastShown = _cymeTro.GetModel<ApplicationSettings>().SubscriptionExpirationDialogLastShown;
            bool shownToday = lastShown.Date == DateTime.UtcNow.Date;

            if (isWithinExpireionWindow && !shownToday)
            {
                // Writing the timestamp here makes the call itself count as the showing. A second
                // call on the same UTC day returns false.
                _cymeTro.AddOrUpdate<ApplicationSettings>(x => x.SubscriptionExpirationDialogLastShown = DateTime.UtcNow);
                _logger.Info("Showing Subscription Expiration Dialog");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the AutoRenewFailedDialog type as determined in the ShowAutoRenewFailedDialog method.
        /// </summary>
        public AutoRenewFailedDialogType AutoRenewFailedDialogType
        {
            get => _dialogType;
            set
            {
                _dialogType = value;
            }
        }

        /// <summary>
        /// Determines if the AutoRenewFailedDialog should be showing and the type of dialog to show.
        /// </summary>
        public bool ShowAutoRenewFailedDialog()
        {
            if (!_licenseService.AutoRenewFailed)
                return false;

            // Both spans are measured to the end of grace, which is the expiration date plus
            // GraceTermDays.
            TimeSpan gracePeriodTimeRemaining = GetGracePeriodTimeRemaining();
            // Arms are tried in order and the first match wins. The second value stops a repeat
            // within a bucket. Example: with 0.5 days of grace left and the dialog last shown on a
            // day 3 days before grace ends, 3 > 1 gives OneDayExpiring. Once it has been shown on
            // the final day, that span drops below 1, no arm matches, and the result is false.
            TimeSpan timeBetweenLastShownAndGraceExpire = GetTimeBetweenLastShownAndGraceExpire();
            (var showAutoRenewFailedDialog, AutoRenewFailedDialogType autoRenewFailedDialogType) =
                (gracePeriodTimeRemaining.TotalDays,  timeBetweenLastShownAndGraceExpire.TotalDays) switch
            {
                var (daysRemaining, betweenShownAndExpire ) when daysRemaining < 1 && betweenShownAndExpire > 1 => (true, AutoRenewFailedDialogType.OneDayExpiring),
                var (daysRemaining, betweenShownAndExpire ) when daysRemaining < 2 && betweenShownAndExpire > 2 => (true, AutoRenewFailedDialogType.TwoDayExpiring),
                var (daysRemaining, betweenShownAndExpire ) when daysRemaining <= 7 && betweenShownAndExpire > 7 => (true, AutoRenewFailedDialogType.OneWeekExpiring),
                var (daysRemaining, betweenShownAndExpire ) when daysRemaining <= 14 && betweenShownAndExpire > 14 => (true, AutoRenewFailedDialogType.ExpiredGracePeriod),
                var (daysRemaining, betweenShownAndExpire ) when daysRemaining <= 21 && betweenShownAndExpire > 21 => (true, AutoRenewFailedDialogType.ExpirationOccurred),
                _ => (false, AutoRenewFailedDialogType.ExpirationOccurred)
            };
            // Stored before returning so the property matches this call, including
            // ExpirationOccurred when nothing is shown.
            AutoRenewFailedDialogType = autoRenewFailedDialogType;
            return showAutoRenewFailedDialog;
        }

        /// <summary>
        /// Helper method that gets the time remaining in the grace period.
        /// </summary>
        private TimeSpan GetGracePeriodTimeRemaining()
            => _licenseService.PremiumExpirationDate.Value.Add(TimeSpan.FromDays(_licenseService.GraceTermDays)) - _dateTimeService.UtcNow;

        /// <summary>
        /// Helper method that gets the time between the LastShown property and the Grace Period expiration date.
        /// </summary>
        private TimeSpan GetTimeBetweenLastShownAndGraceExpire()
        {
            // Truncating to midnight counts a showing from the start of its day, which lengthens
            // the span by up to a day.
            var lastShownDateTime = _cymeTro.GetModel<ApplicationSettings>().AutoRenewFailedDialogLastShown.Date; // Past midnight is the 'day' to trigger the druation timer
            // PremiumExpirationDate must have a value here; .Value on a null nullable throws
            // InvalidOperationException.
            return _licenseService.PremiumExpirationDate.Value.Add(TimeSpan.FromDays(_licenseService.GraceTermDays)) - lastShownDateTime;
        }
    }
}
