/*
 * Gives callers a fixed, read-only set of named strings, mostly URLs, so they can fetch endpoints,
 * page links and keys from one injected service rather than hard-coding them. The interface
 * declares no setter, so callers cannot change any of these values. The members are independent
 * strings: none of them is derived from another here, so if a base address changes, each member
 * that uses it must be updated in the implementation.
 */
namespace PelvaZo.Services.Interfaces
{
    public interface IEnvironmentService
    {
        string GlobalDetectionCountsURL { get; }
        string SubscribeEmailForTrialURL { get; }
        string SubscribeEmailForFreeURL { get; }
        string HolocronGraphQLURL { get; }
        string AmplitudeBatchApiURL { get; }
        string MyAccountURL { get; }
        string BuyAppUrl { get; }
        string BuyAppPlusUrl { get; }
        string PlusTrialUrl { get; }
        string SupportToolUrl { get; }
        /// <summary>
        /// Not every member is an address: some of the strings from here on hold keys or tokens, so
        /// they should not be passed to code that expects a URL.
        /// </summary>
        string AmplitudeApiKey { get; }
        string AmplitudeEvaluationApiURL { get; }
        string AmplitudeEvaluationDeploymentKey { get; }
        string InstallationTokenKey { get; }
        string CyrusIdentityBaseApiUrl { get; }
        string CyrusIdentitySendRegisterCodeUrl { get; }
        string CyrusIdentityVerifyRegisterCodeUrl { get; }
        string CyrusIdentityOrderScanUrl { get; }
        string CyrusIdentityGetScanResultsUrl { get; }
        string CyrusIdentityLightScanUrl { get; }
        string WhatsNewBaseUrl { get; }
        string WhatsNewNonEnglishUrl { get; }
        string BuyIdentityUrl { get; }
        string DiscoveryDocumentUrl { get; }
        string SsoRedirectUrl { get; }
        string DeprecatedSsoRedirectUrl { get; }
        string IdentityUrl { get; }
        /// <summary>
        /// Push and pull telemetry endpoints are separate members, so a caller that sends data and
        /// a caller that reads it can use different addresses.
        /// </summary>
        string StatisticalTelemetryPushUrl { get; }
        string StatisticalTelemetryPullUrl { get; }
        string AdvisorTelemetryPushUrl { get; }
        string DraberiaCybersecurity { get; }
        string ScamGuardResponsesApiUrl { get; }
        string ScamGuardTitleApiUrl { get; }
        string ScamGuardReportApiUrl { get; }
        string MonthlyScanUrl { get; }
        string DesktopSecurityGuideUrl { get; }
        string PersonalDataRemoverUrl { get; }
        string VpnPricingUrl { get; }
        string VpnUpgradeUnavailableUrl { get; }
    }
}
