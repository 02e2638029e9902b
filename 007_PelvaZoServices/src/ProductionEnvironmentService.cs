/*
 * Supplies the production endpoint addresses and keys behind IEnvironmentService, each as an
 * expression-bodied property that builds its string again on every read. Most properties return
 * fixed literals. The identity register-code URLs are composed from the base API property, so
 * changing that one property moves both. Several properties are templates whose {0} and {1} slots
 * callers must fill, for example with string.Format, before the value is a usable address.
 */
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services;

public class ProductionEnvironmentService : IEnvironmentService
{
    public string GlobalDetectionCountsURL => "https://links.vendor.example/globalstats";

    public string SubscribeEmailForTrialURL => "https://api.vendor.example/trials/account_based";

    public string SubscribeEmailForFreeURL => "https://api.vendor.example/marketing_preferences/subscribe";

    public string HolocronGraphQLURL => "https://holocron.vendor-systems.example/graphql";

    public string AmplitudeBatchApiURL => "https://api2.amplitude.com/batch";

    public string MyAccountURL => "https://account.vendor.example";

    public string BuyAppUrl => "https://links.vendor.example/link/pricing-inapp";

    public string BuyAppPlusUrl => "https://links.vendor.example/link/pricing-inapp-plus";

    public string PlusTrialUrl => "https://links.vendor.example/link/pricing-inapp-plus-trial";

    public string SupportToolUrl => "https://ark.vendor-systems.example/supporttool/latest";

    public string AmplitudeEvaluationApiURL => "https://api.lab.amplitude.com/v1/vardata";

    public string AmplitudeApiKey => "YOUR_AMPLITUDE_API_KEY";

    public string AmplitudeEvaluationDeploymentKey => "YOUR_AMPLITUDE_DEPLOYMENT_KEY";

    public string InstallationTokenKey => "WU9VUl9JTlNUQUxMQVRJT05fVE9LRU5fS0VZ"; // placeholder: "YOUR_INSTALLATION_TOKEN_KEY" in Base-64

    /** Cyrus Identity URLs for Identity Protection (ITPro) */
    public string CyrusIdentityBaseApiUrl => "https://prod.cyrus-security.com/api/v1";
    /// <summary>
    /// Interpolates the base API property above on each read, so these two endpoints always share
    /// its scheme, host and version path.
    /// </summary>
    public string CyrusIdentitySendRegisterCodeUrl => $"{CyrusIdentityBaseApiUrl}/login/send-register-code";
    public string CyrusIdentityVerifyRegisterCodeUrl => $"{CyrusIdentityBaseApiUrl}/login/verify-register-code";

    // Cyrus Identity paid scan URLs
    public string CyrusIdentityOrderScanUrl => "https://risk.cyrus-security.com/api/v1/digital_footprint/risk";
    /// <summary>
    /// Unlike the order URL above, this one ends with a slash, so a segment appended directly to it
    /// becomes a child of result.
    /// </summary>
    public string CyrusIdentityGetScanResultsUrl => "https://risk.cyrus-security.com/api/v1/digital_footprint/risk/result/";

    // Cyrus Identity free scan URLs
    public string CyrusIdentityLightScanUrl => "https://risk.cyrus-security.com/api/v2/digital_footprint/risk/light";

    //Buy Identity Link
    public string BuyIdentityUrl =>"https://links.vendor.example/link/pricing-inapp-idtp";

    /// <summary>
    /// The $ prefix has no interpolation holes here, so the string is returned exactly as written.
    /// </summary>
    public string WhatsNewBaseUrl => $"https://www.vendor.example/whats-new.json";
    /// <summary>
    /// In an interpolated string {{0}} yields a literal {0}, so this returns a one-argument format
    /// template whose slot is a path segment in front of whats-new.json.
    /// </summary>
    public string WhatsNewNonEnglishUrl => $"https://www.vendor.example/{{0}}/whats-new.json";
    public string DiscoveryDocumentUrl => $"https://sso.vendor.example/realms/idms/.well-known/openid-configuration";
    /// <summary>
    /// Loopback address on port 1812; the property below uses the localhost host name for the same
    /// port, and the two are distinct strings to any comparison.
    /// </summary>
    public string SsoRedirectUrl => "http://127.0.0.1:1812/";
    public string DeprecatedSsoRedirectUrl => "http://localhost:1812/";
    public string IdentityUrl => "https://account.vendor.example/identity";

    /// <summary>
    /// Two literal format slots joined by a hyphen form the leftmost host label. The advisor push
    /// URL uses the same host pattern and differs only in its last path segment.
    /// </summary>
    public string StatisticalTelemetryPushUrl => $"https://{{0}}-{{1}}.v2.tel.vendor.example/api/v1/device_stats";
    /// <summary>
    /// Has no format slots and ends with a slash, unlike the push templates.
    /// </summary>
    public string StatisticalTelemetryPullUrl => $"https://stats.vendor.example/api/v1/devices/";
    public string AdvisorTelemetryPushUrl => $"https://{{0}}-{{1}}.v2.tel.vendor.example/api/v1/device_ta";

    public string DraberiaCybersecurity => "https://links.vendor.example/windows/cybersecurity";
    /// <summary>
    /// The responses and title endpoints share a path prefix; the title URL only appends /title.
    /// </summary>
    public string ScamGuardResponsesApiUrl => $"https://scamguard.vendor.example/v2/chat/responses";
    public string ScamGuardTitleApiUrl => $"https://scamguard.vendor.example/v2/chat/responses/title";
    public string ScamGuardReportApiUrl => $"https://scamguard.vendor.example/v2/indicators/report";

    public string MonthlyScanUrl => "http://links.vendor.example/windows/support/free-monthly-scan";
    public string DesktopSecurityGuideUrl => "http://links.vendor.example/pcguide";
    public string PersonalDataRemoverUrl => "https://account.vendor.example/landing/personal-data-remover";
    public string VpnPricingUrl => "https://links.vendor.example/vpn-pricing";
    public string VpnUpgradeUnavailableUrl => $"https://www.vendor.example/notifications/upgrade-unavailable";
}
