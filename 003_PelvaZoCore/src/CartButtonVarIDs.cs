/*
 * Holds one stateless static class of const identifiers, each starting with "mb5-" and hyphenated,
 * all lowercase except the "TA" in TrustadAdvisorTrialEnded. No member computes anything, so the
 * values matter only as exact text, and as consts they are copied into consumers at compile time.
 */
namespace PelvaZo.Core
{
    public static class CartButtonVarIDs
    {
        public const string Omniscan = "mb5-omniscan";
        public const string NavigationBar = "mb5-nav-bar";
        public const string MySubscription = "mb5-my-subscription";
        /// <summary>
        /// "mb5-rtp" is a prefix of RtpNotification "mb5-rtp-notification", and RTPProtection is a
        /// third, separate value, "mb5-dialog-rtp".
        /// </summary>
        public const string RealTimeProtection = "mb5-rtp";
        public const string ScanScheduler = "mb5-scan-scheduler";
        public const string VPN = "mb5-vpn";
        public const string Mb5PlusTrial = "mb5-plus-trial";
        public const string IdentityBuyNow = "mb5-identity-buynow";
        /// <summary>
        /// AttributionVarIDs has a member with the same name, IdentityUpgrade, whose value is
        /// "mb5-identity-upg". The class prefix therefore decides which text is used.
        /// </summary>
        public const string IdentityUpgrade = "mb5-identity-upgrade";
        public const string IdentityResults = "mb5-identity-results";
        public const string IdentityDataBreaches = "mb5-identity-databreaches";
        public const string UpgradeToPremiumDialog = "mb5-buy-premium-dialog";
        /// <summary>
        /// Each trial notification and dialog member here has a Teams twin whose value inserts
        /// "teams-" right after "mb5-". For example, "mb5-notification-expiring-trial" becomes
        /// "mb5-teams-notification-expiring-trial".
        /// </summary>
        public const string TrialExpiringNotification = "mb5-notification-expiring-trial";
        public const string TrialExpiringNotificationTeams = "mb5-teams-notification-expiring-trial";
        public const string TrialExpiredNotification = "mb5-notification-expired-trial";
        public const string TrialExpiredNotificationTeams = "mb5-teams-notification-expired-trial";
        public const string TrialExpiringDialog = "mb5-dialog-expiring-trial";
        public const string TrialExpiringDialogTeams = "mb5-teams-dialog-expiring-trial";
        public const string TrialExpiredDialog = "mb5-dialog-expired-trial";
        public const string TrialExpiredDialogTeams = "mb5-teams-dialog-expired-trial";
        public const string OtherDevicesSeeProtectionPlans = "mb5-otherdevices-seeprotectionplans";
        public const string OtherDevicesPageSeeProtectionPlans = "mb5-otherdevices-page-seeprotectionplans";
        public const string OtherDevicesAddNewDevicesBuyNow = "mb5-otherdevices-addnewdevice-buynow";
        public const string OtherDevicesAddNewDevicesMyAccount = "mb5-otherdevices-addnewdevice-myaccount";
        public const string LifecycleNotificationDay8 = "mb5-notification-noisycricket-day8";
        public const string IrisCtaShowProductCart = "mb5-iris-cta-show-productcart";
        public const string HeaderBuyNow = "mb5-header-buynow";
        public const string HeaderUpgrade = "mb5-header-upgrade";
        /// <summary>
        /// These two values lack the trailing suffix of the AttributionVarIDs notification renew
        /// values, so the two sets never compare equal.
        /// </summary>
        public const string SubscriptionExpiringNotification = "mb5-notification-expiring-subscription";
        public const string SubscriptionExpiredNotification = "mb5-notification-expired-subscription";
        /// <summary>
        /// This is the only value here containing upper-case letters ("TA"), so a lowercase
        /// comparison would not find it.
        /// </summary>
        public const string TrustadAdvisorTrialEnded = "mb5-dialog-TA-trial-ended";

        public const string KeepProtected = "mb5-keep-protected";
        public const string RtpNotification = "mb5-rtp-notification";

        // Category varIDs
        public const string TrustedAdvisor = "mb5-trusted-advisor";
        public const string BrowserGuard = "mb5-bg-install";
        public const string RTPProtection = "mb5-dialog-rtp";
        public const string DetectionOverview = "mb5-detection-overview";
        public const string MonthlySummary = "mb5-monthly-summary";

        public const string FreeVPNDetailsPage = "mb5-freevpn-detailpage";
        /// <summary>
        /// The two bandwidth values differ only by "almost";
        /// "mb5-freevpn-notification-bandwidthover" is not a prefix of the other.
        /// </summary>
        public const string FreeVPNBandwidthOver = "mb5-freevpn-notification-bandwidthover";
        public const string FreeVPNBandwidthAlmostOver = "mb5-freevpn-notification-bandwidthalmostover";
        public const string IrisScanSummary = "mb5-iris-scansummary";
        public const string IrisCampaignNotification = "mb5-iris-campaign";
    }
}
