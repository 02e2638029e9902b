/*
 * Holds the string keys for client parameters that conditionals can name, in two parameter sets,
 * followed by the comparison operator codes. Every key is lowercase snake_case, but a few constant
 * names differ from their values, so trace a key by its value rather than its name. Each member is
 * a const, so C# copies the literal into every assembly that reads it. Changing a value here
 * therefore means rebuilding those callers as well. There is no enum or lookup table: a parameter
 * name is just a string, and a misspelled string elsewhere compiles without complaint.
 */
namespace PelvaZo.Services.Iris.Interpreter
{
    public static class ConditionalParameters
    {
        // SOLSALIX001 parameters
        public const string AffiliateId = "affiliate_id";
        public const string AutoRenewPreauthFailure = "auto_renew_preauth_failure";
        public const string AutoUpdateSdkCtlr = "auto_update_sdk_ctlr";
        /// <summary>
        /// The avcomp_ keys share one prefix followed by a single name, giving one key per suffix.
        /// </summary>
        public const string AvcompAvast = "avcomp_avast";
        public const string AvcompAvg = "avcomp_avg";
        public const string AvcompEset = "avcomp_eset";
        public const string AvcompKaspersky = "avcomp_kaspersky";
        public const string AvcompMcafeeConsumer = "avcomp_mcafee_consumer";
        public const string AvcompNorton = "avcomp_norton";
        public const string AvcompSophos = "avcomp_sophos";
        public const string AvcompSymantec = "avcomp_symantec";
        public const string BetaChannelUpdates = "beta_channel_updates";
        public const string CParameter = "c_parameter";
        public const string ColorMode = "color_mode";
        public const string CompetitiveAvActive = "competitive_av_active";
        /// <summary>
        /// Each version number is split into four separate keys, major, minor, patch and build,
        /// with one set for the component and another for the install version.
        /// </summary>
        public const string ComponentVersionBuild = "component_version_build";
        public const string ComponentVersionMajor = "component_version_major";
        public const string ComponentVersionMinor = "component_version_minor";
        public const string ComponentVersionPatch = "component_version_patch";
        /// <summary>
        /// Installation and license timing appear as raw dates and as derived counts. Examples are
        /// days or hours since clean installation, and days or hours remaining or past expiration.
        /// </summary>
        public const string DateOfCleanInstallation = "date_of_clean_installation";
        public const string DateOfLastInstallation = "date_of_last_installation";
        /// <summary>
        /// The constant name omits the premium qualifier that its value carries: the key is
        /// days_in_current_license_state_premium.
        /// </summary>
        public const string DaysInCurrentLicenseState = "days_in_current_license_state_premium";
        public const string DaysSinceCleanInstallation = "days_since_clean_installation";
        public const string DaysSinceLicenseActivation = "days_since_license_activation";
        public const string DefaultCohortGroupId = "default_cohort_group_id";
        public const string DomainCount = "domain_count";
        public const string EmailCollected = "email_collected";
        public const string EnhancedAutoRenew = "enhanced_auto_renew";
        public const string EntitlementProductsCode = "entitlement_products_code";
        public const string FreeMonthlyScanActive = "free_monthly_scan_active";
        public const string Geolocation = "geolocation";
        public const string HoursSinceCleanInstallation = "hours_since_clean_installation";
        public const string IdentityEntitlementStatus = "identity_entitlement_status";
        public const string InstallBrowserPluginAvailable = "install_browser_plugin_available";
        public const string InstallDraberiaPrivacyAvailable = "install_draberia_privacy_available";
        public const string InstallVersionBuild = "install_version_build";
        public const string InstallVersionMajor = "install_version_major";
        public const string InstallVersionMinor = "install_version_minor";
        public const string InstallVersionPatch = "install_version_patch";
        public const string InstallationEntitlementStatus = "installation_entitlement_status";
        public const string LicenseAutoRenewStatus = "license_auto_renew_status";
        public const string LicenseDaysRemaining = "license_days_remaining";
        public const string LicenseExpirationDate = "license_expiration_date";
        public const string LicenseHoursRemaining = "license_hours_remaining";
        public const string LicensePostExpirationDays = "license_post_expiration_days";
        public const string LicensePostExpirationHours = "license_post_expiration_hours";
        public const string LicenseSeatsPurchased = "license_seats_purchased";
        public const string LicenseSeatsRemaining = "license_seats_remaining";
        public const string LicenseSeatsUsed = "license_seats_used";
        public const string LicenseStartDate = "license_start_date";
        /// <summary>
        /// License state has a general key plus premium and privacy variants, each its own string.
        /// </summary>
        public const string LicenseState = "license_state";
        public const string LicenseStatePremium = "license_state_premium";
        public const string LicenseStatePrivacy = "license_state_privacy";
        public const string LicenseTermType = "license_term_type";
        public const string LicenseTrialAvailable = "license_trial_available";
        public const string LicenseTrialUsed = "license_trial_used";
        public const string MinutesSinceLastScan = "minutes_since_last_scan";
        public const string PartnerId = "partner_id";
        public const string PrivacyBundle = "privacy_bundle";
        public const string ProductCode = "product_code";
        public const string ProtectionDorPending = "protection_dor_pending";
        public const string ProtectionItemsScanned = "protection_items_scanned";
        public const string ProtectionQuarantineNumItems = "protection_quarantine_num_items";
        public const string ProtectionRealTimeDetections = "protection_real_time_detections";
        public const string ProtectionScanDetections = "protection_scan_detections";
        public const string ScamGuardUsed = "scam_guard_used";
        public const string StudentProtectionProgram = "student_protection_program";
        public const string SettingsLanguage = "settings_language";
        public const string Sha2CodeSigningAvailable = "sha2_code_signing_available";
        public const string UiIsOpen = "ui_is_open";
        public const string UnsecureWifi = "unsecure_wifi";
        public const string UserIsOnWindowsDomain = "user_is_on_windows_domain";
        public const string WebcamMonitoringActive = "webcam_monitoring_active";
        public const string WindowsDomainName = "windows_domain_name";

        // SOLSALIX002 parameters
        public const string PostInstallationFlowCompleted = "post_installation_flow_completed";
        public const string TrustedAdvisorScore = "trusted_advisor_score";
        /// <summary>
        /// The value adds os, so the key is windows_os_version rather than windows_version.
        /// </summary>
        public const string WindowsVersion = "windows_os_version";
        public const string TrialDaysRemainingPremium = "trial_days_remaining_premium";
        public const string CamerasCount = "cameras_count";
        public const string RtpStatus = "rtp_status";
        public const string VpnPrev = "vpn_prev";
        /// <summary>
        /// Here and in the next key the value spells freevpn without an underscore, though the
        /// constant names split it.
        /// </summary>
        public const string FreeVpnUsed = "freevpn_used";
        public const string FreeVpnAware = "freevpn_aware";
        public const string DfpScanPrev = "dfp_scan_prev";
        public const string PremiumOwnership = "premium_ownership";
        public const string PrivacyOwnership = "privacy_ownership";

        // Operators
        public const string ListDelimiter = "|";
        /// <summary>
        /// The comparison codes are eq, ne, lt, leq, gt and geq. Note that leq and geq are used,
        /// not le and ge.
        /// </summary>
        public const string IsEqualTo = "eq";
        public const string IsNotEqualTo = "ne";
        public const string IsLessThan = "lt";
        public const string IsLessThanOrEqualTo = "leq";
        public const string IsGreaterThan = "gt";
        public const string IsGreaterThanOrEqualTo = "geq";
        /// <summary>
        /// Unlike the short codes above, the two list operators are written out as words.
        /// </summary>
        public const string IsInList = "is_in_list";
        public const string IsNotInList = "is_not_in_list";
        /// <summary>
        /// Though it sits with the operators, its value names a day count tied to a message rather
        /// than a comparison.
        /// </summary>
        public const string DaysSinceMessageShown = "days_since_message_shown";
    }
}
