/*
 * Holds fixed web addresses the app opens or calls: help, legal and account pages, cart pages, API
 * endpoints, telemetry hosts, what's-new feeds and single sign-on endpoints. Many entries have a
 * production value and a twin marked _Staging or Staging, and choosing between them is left to
 * callers. Every member is a const, so its text is compiled into each calling assembly, and a
 * change here reaches another assembly only after that assembly is rebuilt. A few entries are
 * composite format strings with {0} or {1} holes that string.Format must fill before use.
 */
namespace PelvaZo.Core;

/// <summary>
/// Static and made only of constants, so it keeps no state and needs no instance or setup order.
/// </summary>
public static class CommonUrls
{
    public const string EULA = "https://www.vendor.example/eula";
    public const string ThirdPartyNotices = "https://www.vendor.example/support/thirdpartynotices";
    public const string GiveFeedbackFree = "http://links.vendor.example/windows/survey-free";
    public const string GiveFeedbackTrial = "http://links.vendor.example/windows/survey-trial";
    public const string GiveFeedbackPaid = "http://links.vendor.example/windows/survey-paid";
    public const string ProductInformation = "https://links.vendor.example/windows/support/help_center";
    public const string ProtectedAppsTellMeMore = "https://links.vendor.example/mb5protectedapps";
    public const string DraberiaUserGuide = "https://links.vendor.example/mb5pcguide";
    public const string DraberiaSupport = "https://links.vendor.example//windows/support/mb5w_desktop_security";
    /// <summary>
    /// Holds the same value as SupportTool in the Tools group, but they are separate constants, so
    /// a change to one does not carry over to the other.
    /// </summary>
    public const string DraberiaSupportTool = "https://ark.vendorsys.example/mbst/latest";
    public const string DraberiaLabs = "https://www.vendor.example/blog";
    public const string DraberiaCybersecurity = "https://links.vendor.example/windows/cybersecurity";
    public const string BetaFeedback = "https://links.vendor.example/mb5prefeedback";
    public const string DraberiaContactSupport = "https://links.vendor.example/errorsnr";
    public const string MyAccount = "https://my.vendor.example";
    /// <summary>
    /// Staging twin of MyAccount. This class uses both the _Staging suffix and the bare Staging
    /// suffix, as in VpnPricingStaging, so check both spellings when pairing entries.
    /// </summary>
    public const string MyAccount_Staging = "https://myaccount-stage.vendor.example";
    public const string ForgotPassword = "https://my.vendor.example/forgot-password";
    public const string SignUp = "https://my.vendor.example/registration";
    public const string FindLicenseKey = "https://links.vendor.example/windows/support/find_my_license_key";
    public const string WhatIsMBCode = " https://links.vendor.example/mb5-mbcode-help ";
    public const string IssuesReceiving2FACode = "";
    public const string NotReceivingEmail = "";
    public const string GetSOLSALIX = "https://vendor.example/getprotection";
    public const string NeedActivationHelp = "https://links.vendor.example/mb5-activation-help";
    public const string MB5PlusEligibility = "https://links.vendor.example/mb5-plus-eligibility";
    public const string Identity = "https://my.vendor.example/identity";
    /// <summary>
    /// These subscribe entries are API endpoints, not pages, and the staging and production forms
    /// sit on different API hosts, so switching environment changes the host as well as the path.
    /// </summary>
    public const string SubscribeEmailForTrial_Staging = "https://myaccount-api-stage.vendor.example/trials/account_based";
    public const string SubscribeEmailForFree_Staging = "https://myaccount-api-stage.vendor.example/marketing_preferences/subscribe";
    public const string SubscribeEmailForTrial = "https://my-api.vendor.example/trials/account_based";
    public const string SubscribeEmailForFree = "https://my-api.vendor.example/marketing_preferences/subscribe";
    public const string WebCartUrl_Staging = "https://internal-staging-links.vendor.example/link/pricing-inapp";
    public const string WebCartUrl = "https://links.vendor.example/link/pricing-inapp";
    public const string WebCartPlusUrl_Staging = "https://internal-staging-links.vendor.example/link/pricing-inapp-plus";
    public const string WebCartPlusUrl = "https://links.vendor.example/link/pricing-inapp-plus";
    public const string IdentityCartUrl = "https://links.vendor.example/link/pricing-inapp-idtp";
    public const string PlusTrialCartUrl_Staging = "https://internal-staging-links.vendor.example/link/pricing-inapp-plus-trial";
    public const string PlusTrialCartUrl = "https://links.vendor.example/link/pricing-inapp-plus-trial";
    // RealTime stuff
    public const string DetectionsBlog = "https://www.vendor.example/blog/detections/";
    public const string BlogSecurityNews = "https://links.vendor.example/mb4securitynews";
    public const string GlobalDetectionCounts_Staging = "https://staging-www.vendor.example/js/json/global_threat.json";
    public const string GlobalDetectionCounts = "https://links.vendor.example/mb4globalstats";
    public const string HolocronGraphQL = "https://holocron.vendorsys.example/graphql";
    public const string HolocronGraphQL_Staging = "https://idms-holocron-stage.vendorsys.example/graphql";
    /// <summary>
    /// Amplitude endpoints have no staging twin, so every environment sends to the same third-party
    /// hosts.
    /// </summary>
    public const string AmplitudeBatchAPI = "https://api2.amplitude.com/batch";
    public const string AmplitudeEvaluationAPI = "https://api.lab.amplitude.com/v1/vardata";
    // VPN Stuff
    public const string VpnPrivacyServerLocations = "https://links.vendor.example/vpnservermap";
    public const string VpnPricing = "https://links.vendor.example/vpn-pricing";
    public const string VpnPricingStaging = "https://internal-staging-links.vendor.example/vpn-pricing";
    public const string VpnUpgradeUnavailable = "https://www.vendor.example/notifications/upgrade-unavailable";
    public const string VpnTerritoryNotice = "https://www.vendor.example/territory-notice";
    public const string AolSubscriptions = "https://links.vendor.example/aolsubscriptions";
    // Tools
    public const string SupportTool = "https://ark.vendorsys.example/mbst/latest";
    // What's New
    public const string WhatsNewBasePreProd = "https://preprod-www.vendor.example/solsalix-whats-new.json";
    /// <summary>
    /// Composite format: string.Format(WhatsNewNonEnglishPreProd, "fr") puts fr as a path segment
    /// before the file name, while WhatsNewBasePreProd has no such segment.
    /// </summary>
    public const string WhatsNewNonEnglishPreProd = "https://preprod-www.vendor.example/{0}/solsalix-whats-new.json";
    public const string WhatsNewBaseProd = "https://www.vendor.example/solsalix-whats-new.json";
    /// <summary>
    /// Same shape as the pre-production form; calling string.Format with no argument throws
    /// FormatException because {0} has nothing to fill it.
    /// </summary>
    public const string WhatsNewNonEnglishProd = "https://www.vendor.example/{0}/solsalix-whats-new.json";
    public const string WhatsNewVersionHistory = "https://links.vendor.example//windows/support/mb5w_version_history";
    public const string PrivacyPolicy = "https://links.vendor.example/support/privacy_policy";
    // SSO
    public const string DiscoveryDocumentUrlStaging = "https://sso-stage.vendor.example/realms/idms/.well-known/openid-configuration";
    /// <summary>
    /// OpenID Connect discovery document; a client fetches it to learn the realm's authorization,
    /// token and key endpoints rather than hard-coding each one.
    /// </summary>
    public const string DiscoveryDocumentUrl = "https://sso.vendor.example/realms/idms/.well-known/openid-configuration";
    //Computer Sign in Redirect Url
    public const string SsoRedirectUrl = "http://127.0.0.1:1812/";
    /// <summary>
    /// Uses the same port as SsoRedirectUrl but a host name instead of the numeric loopback form.
    /// Redirect URIs are compared as exact strings, so the two are not interchangeable, and the
    /// trailing slash counts too.
    /// </summary>
    public const string DeprecatedSsoRedirectUrl = "http://localhost:1812/";
    // Browser Extension Install
    public const string BrowserGuardInstallUrl = "https://links.vendor.example/windows/browserguard";
    public const string BrowserGuardSettingsUrl = "https://my.vendor.example/public/browser-guard#settings";
    public const string BrowserGuardHelpUrl = "https://help.vendor.example/hc/en-us/sections/31589204219547-Use-the-App";
    public const string StatisticalTelemetryPushUrlStaging = "https://{0}-{1}.v2.tel.vendorsys-stage.example/api/v1/device_stats";
    /// <summary>
    /// Needs two format arguments: string.Format(StatisticalTelemetryPushUrl, "a", "b") gives a
    /// first host label of a-b, and omitting the second argument throws FormatException.
    /// </summary>
    public const string StatisticalTelemetryPushUrl = "https://{0}-{1}.v2.tel.vendor.example/api/v1/device_stats";
    public const string StatisticalTelemetryPullUrlStaging = "https://stats.vendorsys-stage.example/api/v1/devices/";
    /// <summary>
    /// Ends with a slash, so a relative segment resolved against it with Uri lands under devices/;
    /// without that slash the last segment would be replaced.
    /// </summary>
    public const string StatisticalTelemetryPullUrl = "https://stats.vendor.example/api/v1/devices/";
    public const string AdvisorTelemetryPushUrlStaging = "https://{0}-{1}.v2.tel.vendorsys-stage.example/api/v1/device_ta";
    /// <summary>
    /// Same two-argument host pattern as the statistical push entries, with only the final path
    /// differing.
    /// </summary>
    public const string AdvisorTelemetryPushUrl = "https://{0}-{1}.v2.tel.vendor.example/api/v1/device_ta";
    public const string ToolsFeedbackUrl = "https://vendor.example/tools";
    public const string MonthlyScanUrl = "http://links.vendor.example/windows/support/free-monthly-scan";
    public const string DesktopSecurityGuideUrl = "http://links.vendor.example/mb5pcguide";
    public const string PersonalDataRemoverUrl = "https://my.vendor.example/landing/personal-data-remover";
    public const string PersonalDataRemoverUrlStaging = "https://myaccount-stage.vendor.example/landing/personal-data-remover";

    public const string RootkitScanDisabledKBUrl = "https://help.vendor.example/hc/en-us/articles/52383047345051";
}
