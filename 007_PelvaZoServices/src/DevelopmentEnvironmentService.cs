/*
 * Supplies fixed endpoint addresses and key values through IEnvironmentService, so services such
 * as DetectionOverviewService read their targets from this class instead of hard-coding them.
 * Every member is a getter that returns a literal or a string built from one, so the values never
 * change at run time. Some values are composite format strings with numbered slots that callers
 * must fill before use, while others end in a slash so that callers can append a path segment.
 */
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services
{
    public class DevelopmentEnvironmentService : IEnvironmentService
    {
        /// <summary>
        /// DetectionOverviewService fetches this with a plain GET, and a failed request there falls
        /// back to empty global counts.
        /// </summary>
        public string GlobalDetectionCountsURL => "https://links.vendor.example/mb4globalstats";
        public string SubscribeEmailForTrialURL => "https://my-api.vendor.example/trials/account_based";
        public string SubscribeEmailForFreeURL => "https://my-api.vendor.example/marketing_preferences/subscribe";
        public string HolocronGraphQLURL => "https://holocron.vendor-systems.example/graphql";
        public string AmplitudeBatchApiURL => "https://api2.amplitude.com/batch";
        public string MyAccountURL => "https://my.vendor.example";

        /// <summary>
        /// The $ prefix here has no interpolation holes, so these behave like ordinary constant
        /// strings.
        /// </summary>
        public string BuyAppUrl => $"https://links.vendor.example/link/pricing-inapp";
        public string BuyAppPlusUrl => $"https://links.vendor.example/link/pricing-inapp-plus";
        public string PlusTrialUrl => $"https://links.vendor.example/link/pricing-inapp-plus-trial";
        public string SupportToolUrl => $"https://ark.vendor-systems.example/mbst/latest";
        public string AmplitudeEvaluationApiURL => "https://api.lab.amplitude.com/v1/vardata";
        public string AmplitudeApiKey => "YOUR_AMPLITUDE_API_KEY";
        public string AmplitudeEvaluationDeploymentKey => "YOUR_AMPLITUDE_DEPLOYMENT_KEY";
        public string InstallationTokenKey => "WU9VUl9JTlNUQUxMQVRJT05fVE9LRU5fS0VZ"; // placeholder: "YOUR_INSTALLATION_TOKEN_KEY" in Base-64
        public string CyrusIdentityBaseApiUrl => "https://prod.cyrus-security.com/api/v1";
        /// <summary>
        /// Both register-code endpoints are rebuilt from CyrusIdentityBaseApiUrl on every read, so
        /// changing that property moves them too.
        /// </summary>
        public string CyrusIdentitySendRegisterCodeUrl => CyrusIdentityBaseApiUrl + "/login/send-register-code";
        public string CyrusIdentityVerifyRegisterCodeUrl => CyrusIdentityBaseApiUrl + "/login/verify-register-code";
        public string CyrusIdentityOrderScanUrl => "https://risk.cyrus-security.com/api/v1/digital_footprint/risk";
        /// <summary>
        /// Ends in a slash, so text a caller appends goes straight after it as a new path segment.
        /// </summary>
        public string CyrusIdentityGetScanResultsUrl => "https://risk.cyrus-security.com/api/v1/digital_footprint/risk/result/";
        public string CyrusIdentityLightScanUrl => "https://risk.cyrus-security.com/api/v2/digital_footprint/risk/light";
        public string BuyIdentityUrl => $"https://links.vendor.example/link/pricing-inapp-idtp";
        public string WhatsNewBaseUrl => "https://preprod-www.vendor.example/solsalix-whats-new.json";
        /// <summary>
        /// Unlike WhatsNewBaseUrl, this value holds a {0} slot that must be filled, for example
        /// with string.Format, before it is requested.
        /// </summary>
        public string WhatsNewNonEnglishUrl => "https://preprod-www.vendor.example/{0}/solsalix-whats-new.json";
        public string DiscoveryDocumentUrl => "https://sso.vendor.example/realms/idms/.well-known/openid-configuration";
        /// <summary>
        /// Both redirect values use port 1812 on the loopback host and differ only in how the host
        /// name is spelled.
        /// </summary>
        public string SsoRedirectUrl => "http://127.0.0.1:1812/";
        public string DeprecatedSsoRedirectUrl => "http://localhost:1812/";
        public string IdentityUrl => "https://my.vendor.example/identity";
        /// <summary>
        /// The push addresses take two slots in the host name, and both must be filled before use.
        /// StatisticalTelemetryPullUrl has no slots and ends in a slash.
        /// </summary>
        public string StatisticalTelemetryPushUrl => "https://{0}-{1}.v2.tel.vendor-stage.example/api/v1/device_stats";
        public string StatisticalTelemetryPullUrl => "https://stats.vendor-stage.example/api/v1/devices/";
        public string AdvisorTelemetryPushUrl => "https://{0}-{1}.v2.tel.vendor-stage.example/api/v1/device_ta";
        public string DraberiaCybersecurity => "https://links.vendor.example/windows/cybersecurity";
        public string ScamGuardResponsesApiUrl => "https://scamguard.vendor-stage.example/v2/chat/responses";
        public string ScamGuardTitleApiUrl => "https://scamguard.vendor-stage.example/v2/chat/responses/title";
        public string ScamGuardReportApiUrl => "https://scamguard.vendor-stage.example/v2/indicators/report";
        public string MonthlyScanUrl => "http://links.vendor.example/windows/support/free-monthly-scan";
        public string DesktopSecurityGuideUrl => "http://links.vendor.example/mb5pcguide";
        public string PersonalDataRemoverUrl => "https://my.vendor.example/landing/personal-data-remover";
        public string VpnPricingUrl => "https://links.vendor.example/vpn-pricing";
        public string VpnUpgradeUnavailableUrl => "https://www.vendor.example/notifications/upgrade-unavailable";
    }
}
