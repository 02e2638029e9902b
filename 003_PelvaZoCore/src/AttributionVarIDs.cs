/*
 * Defines one stateless static class of const strings, each a hyphenated identifier starting with
 * "mb5-" and split by its comments into two button groups. Values are copied into consuming
 * assemblies at compile time, so a changed value reaches other projects only after they are
 * rebuilt.
 */
namespace PelvaZo.Core
{
    public static class AttributionVarIDs
    {
        // Buttons that launch product cart
        public const string IdentityUpgrade = "mb5-identity-upg";
        public const string IdentityResultsUpgrade = "mb5-identity-results-upg";
        public const string VpnUpgrade = "mb5-vpn-upg";
        public const string RealTimeProtectionUpgrade = "mb5-rtp-upg";
        public const string MySubscriptionBannerUpgrade = "mb5-mysubscription-banner-upg";
        public const string MySubscriptionMenuUpgrade = "mb5-mysubscription-menu-upg";

        // Buttons that launch cart page
        public const string MySubscriptionAdditionalSeats = "mb5-mysubscription-ams";
        public const string MySubscriptionRenew = "mb5-mysubscription-mr";
        public const string TrustedAdvisorOtherDevicesAdditionalSeats = "mb5-ta-otherdevices-ams";
        public const string SubscriptionExpiringDialogRenew = "mb5-dialog-expiring-subscription-mr";
        /// <summary>
        /// The next value differs from this one only in word order ("expired-subscription" versus
        /// "subscription-expired"), so the two are distinct strings.
        /// </summary>
        public const string SubscriptionExpiredDialogRenew = "mb5-dialog-expired-subscription-mr";
        public const string SubscriptionExpiredDialogGoToMyAccount = "mb5-dialog-subscription-expired-mr";
        public const string AutoRenewFailedDialogRenew = "mb5-dialog-autorenew-failed-mr";
        /// <summary>
        /// This and the two values after it are the CartButtonVarIDs notification values with an
        /// extra trailing suffix, so they never equal them.
        /// </summary>
        public const string AutoRenewFailedNotificationRenew = "mb5-notification-autorenew-failed-mr";
        public const string SubscriptionExpiringNotificationRenew = "mb5-notification-expiring-subscription-mr";
        public const string SubscriptionExpiredNotificationRenew = "mb5-notification-expired-subscription-mr";
        public const string DeviceLimitReachedAdditionalSeats = "mb5-mysubscription-devicelimit-ams";
    }
}
