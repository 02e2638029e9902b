/*
 * Answers single condition tests for a rule interpreter: each call names a client value, a
 * comparison operator and an expected value as text, and returns whether the comparison holds.
 * EvaluateClientCondition maps a condition name to a live value read from the injected license,
 * scan, protection, OS, update and settings services, then hands it to one of four
 * EvaluateExpression overloads chosen by the value's type (string, bool, int or DateTime). Each
 * overload parses the expected text itself and supports only the operators that make sense for its
 * type. EvaluateClientFlag and EvaluateMessageConditional follow the same path for flag values and
 * message history kept in the IrisSettings model. Unknown names, unsupported operators and
 * unparseable expected values all yield false. Configure must be called once to keep ui_is_open
 * current, and SetLogger turns on the indented trace that every step writes.
 */
namespace PelvaZo.Services.Iris.Interpreter;

using System;
using System.IO;
using System.Linq;
using System.Reflection;

using Dto;
using Enums;
using Enums.EnumConverter;
using PelvaZo.Services.Enums;
using Core;
using Core.Interfaces;
using Interfaces;
using PelvaZo.Services.Interfaces;
using WebcamMonitoring;

using Serilog;

using Draberia.Protection.Interop;

/// <summary>
/// Apart from the window-open flag and the ring buffer, nothing is cached: each value is read from
/// its service when the condition is evaluated, so two evaluations of the same condition can give
/// different results.
/// </summary>
public class ConditionalExpressionEvaluator : IConditionalExpressionEvaluator
{
    private readonly ICymeTro _cymeTro;
    private readonly IValreTec _valreTec;
    private readonly IUpdateService _updateService;
    private readonly ILicenseService _licenseService;
    private readonly ICleanService _cleanService;
    private readonly IRTPService _rtpService;
    private readonly IAEService _aeService;
    private readonly IARWService _arwService;
    private readonly IMWACService _mwacService;
    private readonly IPoliciesService _policiesService;
    private readonly IScannerController _scannerController;
    private readonly IOSFacilities _osFacilities;
    private readonly IRingBuffer _ringBuffer;
    private readonly IRegistryService _registryService;
    private readonly IWifiMonitoringService _wifiMonitoringService;
    private readonly IAntiVirusInformationProvider _antiVirusInformationProvider;
    private readonly IApplicationProxy _applicationProxy;
    private readonly ITrustedAdvisorScoreService _trustedAdvisorScoreService;
    private readonly IDateTimeService _dateTimeService;
    private readonly ITrialService _trialService;
    private readonly IMediaFoundationService _mfService;
    private readonly IMonthlyScanService _monthlyScanService;
    private readonly IWebcamMonitoringService _webcamMonitoringService;

    /// <summary>
    /// Stays null until SetLogger is called, and LogMessage writes nothing while it is null, so
    /// evaluation works the same with or without a logger.
    /// </summary>
    private ILogger? _logger;

    /// <summary>
    /// Changed only by the handlers that Configure attaches, so it reads false until Configure has
    /// run and the main window has opened.
    /// </summary>
    private bool _mainUIWindowIsOpen = false;

    /// <summary>
    /// True only when the debug chain path in IrisSettings is a non-empty string; a missing model
    /// or a null path makes the comparison false.
    /// </summary>
    private readonly bool _logDuringDevelopment;

    /// <summary>
    /// Compared case-insensitively with the license transaction source by
    /// GetStudentProtectionProgram.
    /// </summary>
    private const string STUDENT_PROTECTION_PROGRAM_TRANSACTION_SOURCE = "student_protection";

    //"full", "partial" or "none" strings indicate status in IRIS
    private const string RTP_STATUS_FULL = "full";
    private const string RTP_STATUS_PARTIAL = "partial";
    private const string RTP_STATUS_NONE = "none";

    // Value used for days_since_message_shown when the message has never been shown
    private int QUIET_PERIOD_DEFAULT = -1;

    // CTOR
    public ConditionalExpressionEvaluator(IValreTec valreTec, 
        ICymeTro cymeTro, 
        IUpdateService updateService,
        ILicenseService licenseService, 
        ICleanService cleanService,
        IRTPService rtpService,
        IAEService aeService,
        IARWService arwService,
        IMWACService mwacService,
        IPoliciesService policiesService,
        IScannerController scannerController,
        IOSFacilities osFacilities,
        IRegistryService registryService,
        IWifiMonitoringService wifiMonitoringService,
        IAntiVirusInformationProvider antiVirusInformationProvider,
        IApplicationProxy applicationProxy,
        ITrustedAdvisorScoreService trustedAdvisorScoreService,
        IDateTimeService dateTimeService,
        ITrialService trialService,
        IMediaFoundationService mediaFoundationService,
        IMonthlyScanService monthlyScanService,
        IWebcamMonitoringService webcamMonitoringService
        )
    {
        // Only stores the injected services; the constructor reads no condition values and runs no
        // evaluation.
        _valreTec = valreTec;
        _cymeTro = cymeTro;
        _updateService = updateService;
        _licenseService = licenseService;
        _cleanService = cleanService;
        _rtpService = rtpService;
        _aeService = aeService;
        _arwService = arwService;
        _mwacService = mwacService;
        _policiesService = policiesService;
        _scannerController = scannerController;
        _osFacilities = osFacilities;

        _registryService = registryService;
        _wifiMonitoringService = wifiMonitoringService;
        _antiVirusInformationProvider = antiVirusInformationProvider;

        // The ring buffer is built here from _cymeTro and is not injected; its records are loaded
        // at each domain_count evaluation, not at construction.
        _ringBuffer = new RingBuffer(_cymeTro);
        // With a missing model or path, the lifted comparison null > 0 gives false.
        _logDuringDevelopment = _cymeTro.GetModel<IrisSettings>()?.DebugControlStatementChainPath?.Length > 0;
        _applicationProxy = applicationProxy;
        _trustedAdvisorScoreService = trustedAdvisorScoreService;
        _dateTimeService = dateTimeService;
        _trialService = trialService;
        _mfService = mediaFoundationService;
        _monthlyScanService = monthlyScanService;
        _webcamMonitoringService = webcamMonitoringService;
    }

    public void SetLogger(ILogger logger)
    {
        _logger = logger;
    }

    // METHODS - PUBLIC
    public bool EvaluateClientCondition(string clientCondition, string comparisonOperator, string conditionalValue, int indentLevel = 0)
    {
        // The trace line shows the operator as a symbol; an unknown operator shows as an empty
        // string but is still passed on and fails later in the chosen overload.
        LogMessage($"- evaluating client condition '{clientCondition}' {ComparisonOperatorAsSymbol(comparisonOperator)} '{conditionalValue}'", indentLevel);
        // Condition names are matched exactly and case-sensitively, so a name in any other case
        // falls through to the default branch. The C# type of each value picks the overload, and
        // that overload decides which operators are allowed: the bool overload supports only eq
        // and ne, and is_in_list works only on strings.
        switch (clientCondition)
        {
            case "affiliate_id":
                // A null value becomes an empty string so the string overload never gets null; eq
                // then compares the empty string with the expected value.
                return EvaluateExpression(_valreTec.AffiliateId ?? string.Empty, comparisonOperator, conditionalValue, indentLevel);
            case "auto_renew_preauth_failure":
                return EvaluateExpression(_licenseService.EntitlementEnhancedAutoRenewFailed, comparisonOperator, conditionalValue, indentLevel);
            case "auto_update_sdk_ctlr":
                return EvaluateExpression(_updateService.AutoUpdateSdkCtlr, comparisonOperator, conditionalValue, indentLevel);
            case "avcomp_avast":
                // Each avcomp case passes the display names that must all be installed, each
                // matched whole and in lower case, before the value is true.
                return EvaluateExpression(SystemHasAntivirusInstalled(new string[] { "Avast" }), comparisonOperator, conditionalValue, indentLevel);
            case "avcomp_avg":
                return EvaluateExpression(SystemHasAntivirusInstalled(new string[] { "AVG" }), comparisonOperator, conditionalValue, indentLevel);
            case "avcomp_eset":
                return EvaluateExpression(SystemHasAntivirusInstalled(new string[] { "ESET" }), comparisonOperator, conditionalValue, indentLevel);
            case "avcomp_kaspersky":
                return EvaluateExpression(SystemHasAntivirusInstalled(new string[] { "Kaspersky" }), comparisonOperator, conditionalValue, indentLevel);
            case "avcomp_mcafee_consumer":
                // Two names are passed here, so the value is true only when both appear as
                // separate, complete program display names.
                return EvaluateExpression(SystemHasAntivirusInstalled(new string[] { "McAfee", "Consumer" }), comparisonOperator, conditionalValue, indentLevel);
            case "avcomp_norton":
                return EvaluateExpression(SystemHasAntivirusInstalled(new string[] { "Norton" }), comparisonOperator, conditionalValue, indentLevel);
            case "avcomp_sophos":
                return EvaluateExpression(SystemHasAntivirusInstalled(new string[] { "Sophos" }), comparisonOperator, conditionalValue, indentLevel);
            case "avcomp_symantec":
                return EvaluateExpression(SystemHasAntivirusInstalled(new string[] { "Symantec" }), comparisonOperator, conditionalValue, indentLevel);
            case "beta_channel_updates":
                return EvaluateExpression(_updateService.BetaChannelUpdates, comparisonOperator, conditionalValue, indentLevel);
            case "cameras_count":
                return EvaluateExpression(_mfService.GetCamerasCount(), comparisonOperator, conditionalValue, indentLevel);
            case "c_parameter":
                return EvaluateExpression(_registryService.GetMostRecentSourceParameter(), comparisonOperator, conditionalValue, indentLevel);
            case "color_mode":
                return EvaluateExpression(GetColorMode(), comparisonOperator, conditionalValue, indentLevel);
            case "competitive_av_active":
                return EvaluateExpression(GetCompetitiveAvActive(), comparisonOperator, conditionalValue, indentLevel);
            case "component_version_build":
                // The four component version cases pass their own name so the helper can pick
                // which dot-separated segment to return.
                return EvaluateExpression(GetComponentVersionField(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "component_version_major":
                return EvaluateExpression(GetComponentVersionField(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "component_version_minor":
                return EvaluateExpression(GetComponentVersionField(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "component_version_patch":
                return EvaluateExpression(GetComponentVersionField(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "date_of_clean_installation":
                // A missing registry value parses to DateTime.MinValue, so comparisons such as gt
                // against any real date come out false.
                return EvaluateExpression(GetCleanInstallationTimestamp(), comparisonOperator, conditionalValue, indentLevel);
            case "date_of_last_installation":
                return EvaluateExpression(GetLastInstallationTimestamp(), comparisonOperator, conditionalValue, indentLevel);
            case "days_in_current_license_state_premium":
                return EvaluateExpression(GetDaysInCurrentLicenseState(), comparisonOperator, conditionalValue, indentLevel);
            case "days_since_clean_installation":
                // The days and hours cases share one helper, and the condition name selects the
                // unit.
                return EvaluateExpression(GetDurationSinceCleanInstallation(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "days_since_license_activation":
                return EvaluateExpression(GetDaysSinceLicenseActivation(), comparisonOperator, conditionalValue, indentLevel);
            case "domain_count":
                return EvaluateExpression(GetMaxDomainComputerCount(), comparisonOperator, conditionalValue, indentLevel);
            case "email_collected":
                return EvaluateExpression(GetEmailCollected(), comparisonOperator, conditionalValue, indentLevel);
            case "enhanced_auto_renew":
                return EvaluateExpression(_licenseService.EntitlementEnhancedAutoRenewString ?? string.Empty, comparisonOperator, conditionalValue, indentLevel);
            case "entitlement_products_code":
                return EvaluateExpression(_licenseService.EntitlementProductsCode ?? string.Empty, comparisonOperator, conditionalValue, indentLevel);
            case "free_monthly_scan_active":
                return EvaluateExpression(_monthlyScanService.ScanEnabled, comparisonOperator, conditionalValue, indentLevel);
            case "geolocation":
                return EvaluateExpression(GetGeolocation(), comparisonOperator, conditionalValue, indentLevel);
            case "hours_since_clean_installation":
                return EvaluateExpression(GetDurationSinceCleanInstallation(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "identity_entitlement_status":
                return EvaluateExpression(GetIdentityStatus(), comparisonOperator, conditionalValue, indentLevel);
            case "install_browser_plugin_available":
                return EvaluateExpression(_osFacilities.IsChromePluginInstalled(), comparisonOperator, conditionalValue, indentLevel);
            case "install_draberia_privacy_available":
                return EvaluateExpression(GetInstallDraberiaPrivacyAvailable(), comparisonOperator, conditionalValue, indentLevel);
            case "install_version_build":
                return EvaluateExpression(GetInstallVersionField(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "install_version_major":
                return EvaluateExpression(GetInstallVersionField(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "install_version_minor":
                return EvaluateExpression(GetInstallVersionField(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "install_version_patch":
                return EvaluateExpression(GetInstallVersionField(clientCondition), comparisonOperator, conditionalValue, indentLevel);
            case "installation_entitlement_status":
                return EvaluateExpression(_licenseService.EntitlementStatus ?? string.Empty, comparisonOperator, conditionalValue, indentLevel);
            case "license_auto_renew_status":
                return EvaluateExpression(_licenseService.EntitlementAutoRenewString ?? string.Empty, comparisonOperator, conditionalValue, indentLevel);
            case "license_days_remaining":
                // A missing expiration date becomes DateTime.MinValue. That makes the days and
                // hours remaining 0 and the post-expiration counts very large.
                return EvaluateExpression(GetDaysRemaining(_licenseService.PremiumExpirationDate ?? DateTime.MinValue), comparisonOperator, conditionalValue, indentLevel);
            case "license_expiration_date":
                return EvaluateExpression(_licenseService.PremiumExpirationDate ?? DateTime.MinValue, comparisonOperator, conditionalValue, indentLevel);
            case "license_hours_remaining":
                return EvaluateExpression(GetHoursRemaining(_licenseService.PremiumExpirationDate ?? DateTime.MinValue), comparisonOperator, conditionalValue, indentLevel);
            case "license_post_expiration_days":
                return EvaluateExpression(GetDaysSince(_licenseService.PremiumExpirationDate ?? DateTime.MinValue), comparisonOperator, conditionalValue, indentLevel);
            case "license_post_expiration_hours":
                return EvaluateExpression(GetHoursSince(_licenseService.PremiumExpirationDate ?? DateTime.MinValue), comparisonOperator, conditionalValue, indentLevel);
            case "license_seats_purchased":
                return EvaluateExpression(_licenseService.EntitlementVolumePurchased, comparisonOperator, conditionalValue, indentLevel);
            case "license_seats_remaining":
                return EvaluateExpression(_licenseService.EntitlementVolumeAvailable, comparisonOperator, conditionalValue, indentLevel);
            case "license_seats_used":
                return EvaluateExpression(_licenseService.EntitlementVolumeUsed, comparisonOperator, conditionalValue, indentLevel);
            case "license_start_date":
                return EvaluateExpression(_licenseService.EntitlementStartDate ?? DateTime.MinValue, comparisonOperator, conditionalValue, indentLevel);
            case "license_state":
                // An obsolete alias: it logs a warning and then yields the same text as
                // license_state_premium.
                return EvaluateExpression(GetLicenseState(indentLevel), comparisonOperator, conditionalValue, indentLevel);
            case "license_state_premium":
                return EvaluateExpression(GetLicenseStatePremium(), comparisonOperator, conditionalValue, indentLevel);
            case "license_state_privacy":
                return EvaluateExpression(GetLicenseStatePrivacy(), comparisonOperator, conditionalValue, indentLevel);
            case "license_term_type":
                return EvaluateExpression(_licenseService.EntitlementTermType ?? string.Empty, comparisonOperator, conditionalValue, indentLevel);
            case "license_trial_available":
                return EvaluateExpression(_licenseService.PremiumTrialAvailable, comparisonOperator, conditionalValue, indentLevel);
            case "license_trial_used":
                return EvaluateExpression(_licenseService.PremiumTrialUsed, comparisonOperator, conditionalValue, indentLevel);
            case "minutes_since_last_scan":
                return EvaluateExpression(GetMinutesSinceLastScan(), comparisonOperator, conditionalValue, indentLevel);
            case "partner_id":
                return EvaluateExpression(GetPartnerId(), comparisonOperator, conditionalValue, indentLevel);
            case "privacy_bundle":
                // True only when the license has both premium and VPN features.
                return EvaluateExpression(_licenseService.HasPremiumFeatures && _licenseService.HasVPNFeatures, comparisonOperator, conditionalValue, indentLevel);
            case "product_code":
                return EvaluateExpression(_valreTec.ProductCode ?? string.Empty, comparisonOperator, conditionalValue, indentLevel);
            case "protection_dor_pending":
                return EvaluateExpression(_cleanService.IsDORRequired(), comparisonOperator, conditionalValue, indentLevel);
            case "protection_items_scanned":
                // The scanner counters are cast to int so they can use the numeric operators.
                return EvaluateExpression((int)_scannerController.TotalScannedItems, comparisonOperator, conditionalValue, indentLevel);
            case "protection_quarantine_num_items":
                // A null quarantine list counts as zero items.
                return EvaluateExpression(_cleanService.GetQuarantineItems()?.Length ?? 0, comparisonOperator, conditionalValue, indentLevel);
            case "protection_real_time_detections":
                return EvaluateExpression(GetProtectionRealTimeDetections(), comparisonOperator, conditionalValue, indentLevel);
            case "protection_scan_detections":
                return EvaluateExpression((int)_scannerController.TotalThreatsDetected, comparisonOperator, conditionalValue, indentLevel);
            case "scam_guard_used":
                return EvaluateExpression(GetSettingsScamGuardUsed(), comparisonOperator, conditionalValue, indentLevel);
            case "student_protection_program":
                return EvaluateExpression(GetStudentProtectionProgram(), comparisonOperator, conditionalValue, indentLevel);
            case "settings_language":
                return EvaluateExpression(GetSettingsLanguage(), comparisonOperator, conditionalValue, indentLevel);
            case "sha2_code_signing_available":
                return EvaluateExpression(_osFacilities.IsSha2CodeSigningAvailable(), comparisonOperator, conditionalValue, indentLevel);
            case "ui_is_open":
                // Reflects the window events only after Configure has subscribed to them.
                return EvaluateExpression(_mainUIWindowIsOpen, comparisonOperator, conditionalValue, indentLevel);
            case "unsecure_wifi":
                // True only when the machine is connected to a network that the service reports as
                // insecure.
                return EvaluateExpression(_wifiMonitoringService.IsConnected && _wifiMonitoringService.IsInsecure, comparisonOperator, conditionalValue, indentLevel);
            case "user_is_on_windows_domain":
                // The domain lookup returns a domain name; any non-empty name counts as joined,
                // while null or empty means not joined.
                return EvaluateExpression(!string.IsNullOrEmpty(_osFacilities.IsComputerJoinedToWindowsDomain()), comparisonOperator, conditionalValue, indentLevel);
            case "webcam_monitoring_active":
                return EvaluateExpression(_webcamMonitoringService.WebcamMonitoring, comparisonOperator, conditionalValue, indentLevel);
            case "windows_domain_name":
                return EvaluateExpression(_osFacilities.IsComputerJoinedToWindowsDomain() ?? string.Empty, comparisonOperator, conditionalValue, indentLevel);
            case "post_installation_flow_completed":
                return EvaluateExpression(GetPostInstallationFlowCompleted(), comparisonOperator, conditionalValue, indentLevel);
            case "trusted_advisor_score":
                return EvaluateExpression(_trustedAdvisorScoreService.Score, comparisonOperator, conditionalValue, indentLevel);
            case "windows_os_version":
                return EvaluateExpression(_osFacilities.GetWindowsSimplifiedVersionString(), comparisonOperator, conditionalValue, indentLevel);
            case "trial_days_remaining_premium":
                return EvaluateExpression(_trialService.GetPremiumTrialExpirationDays(), comparisonOperator, conditionalValue, indentLevel);
            case "rtp_status":
                return EvaluateExpression(GetRtpStatus(), comparisonOperator, conditionalValue, indentLevel);
            case "vpn_prev":
                return EvaluateExpression(GetVpnWasUsed(), comparisonOperator, conditionalValue, indentLevel);

            case "freevpn_used":
                return EvaluateExpression(GetFreeVpnUsed(), comparisonOperator, conditionalValue, indentLevel);
            case "freevpn_aware":
                return EvaluateExpression(GetFreeVpnAware(), comparisonOperator, conditionalValue, indentLevel);
            case "dfp_scan_prev":
                return EvaluateExpression(GetDfpScanCompleted(), comparisonOperator, conditionalValue, indentLevel);
            case "premium_ownership":
                return EvaluateExpression(GetPremiumOwnership(), comparisonOperator, conditionalValue, indentLevel);
            case "privacy_ownership":
                return EvaluateExpression(GetPrivacyOwnership(), comparisonOperator, conditionalValue, indentLevel);
            default:
                // Any name not listed above is logged as an error and evaluates to false.
                return UnsupportedClientCondition(clientCondition, comparisonOperator, conditionalValue, indentLevel);
        }
    }

    public bool EvaluateClientFlag(string clientFlagName, string comparisonOperator, string conditionalValue, int indentLevel = 0)
    {
        // Flags come from the IrisSettings model rather than from a service, and their type is
        // decided at run time from the stored text.
        LogMessage($"- evaluating client flag '{clientFlagName}' {ComparisonOperatorAsSymbol(comparisonOperator)} '{conditionalValue}'", indentLevel);

        // With no settings model or no flag dictionary, every flag test is false, even ne.
        var clientFlags = _cymeTro.GetModel<IrisSettings>()?.ClientFlags;
        if (clientFlags == null)
        {
            LogMessage($"- no client flags are present", indentLevel);
            return false;
        }

        // Flag names are matched ignoring case; if several keys differ only by case, the first one
        // found in the dictionary wins.
        var key = clientFlags.Keys.FirstOrDefault(x => string.Equals(x, clientFlagName, StringComparison.InvariantCultureIgnoreCase));
        if (key == null)
        {
            LogMessage($"- a client flag named '{clientFlagName}' was not found", indentLevel);
            // A missing flag is treated as the boolean false, but only when the expected value
            // parses as a boolean. For example, eq false and ne true both give true, while eq 5
            // gives false without any comparison.
            return bool.TryParse(conditionalValue, out bool dummyResult) &&
                EvaluateExpression(false, comparisonOperator, conditionalValue, indentLevel);
        }
        var clientFlagValue = clientFlags[key].Value;
        // Text that parses as an integer is compared numerically, so "007" equals 7 and lt, gt and
        // the other numeric operators work. Any other text falls back to the string overload.
        if (int.TryParse(clientFlagValue, out int intResult))
        {
            LogMessage($"- the client flag value '{clientFlagValue}' parsed as int, evaluating as int.", indentLevel);
            return EvaluateExpression(intResult, comparisonOperator, conditionalValue, indentLevel);
        }

        LogMessage($"- the client flag value '{clientFlagValue}' cannot parse as int, evaluating as string.", indentLevel);

        return EvaluateExpression(clientFlagValue, comparisonOperator, conditionalValue, indentLevel);
    }

    public bool EvaluateMessageConditional(string messageId, string comparisonType, string comparisonOperator, string conditionalValue, int indentLevel = 0)
    {
        // The trace labels the comparison type as a client condition, the same way
        // EvaluateClientCondition does.
        LogMessage($"- evaluating client condition '{comparisonType}' {ComparisonOperatorAsSymbol(comparisonOperator)} '{conditionalValue}'", indentLevel);

        // Only a numeric message id combined with days_since_message_shown is supported; any other
        // id or comparison type returns false without logging a result.
        if (int.TryParse(messageId, out int id) && comparisonType == "days_since_message_shown")
        {
            var settings = _cymeTro.GetModel<IrisSettings>()!;
            // A never-shown message keeps -1. So lt 7 is true for it, while geq 7 is false.
            var messageConditionalValue = QUIET_PERIOD_DEFAULT;

            if (settings.Messages != null && settings.Messages.TryGetValue(id, out MessageTrackingData? messageConditions))
            {
                // Whole days are rounded down: a message shown 6.9 days ago counts as 6.
                messageConditionalValue = GetDaysSinceFloor(messageConditions.LastShownOn);
            }

            return EvaluateExpression(messageConditionalValue, comparisonOperator, conditionalValue, indentLevel);
        }

        return false;
    }

    public void Configure()
    {
        // Each call adds another pair of handlers. Since they only set the flag, extra handlers
        // change nothing, but the flag only tracks the window once this has run.
        _applicationProxy.MainWindowOpened += () => _mainUIWindowIsOpen = true;
        _applicationProxy.MainWindowClosed += () => _mainUIWindowIsOpen = false;
    }

    // METHODS - PRIVATE
    private bool EvaluateExpression(string actualValue, string comparisonOperator, string conditionalValue, int indentLevel)
    {
        // Supports eq, ne and the two list operators; lt, gt and every other operator give false
        // for strings.
        var result = comparisonOperator switch
        {
            "eq" => actualValue.Equals(conditionalValue, StringComparison.InvariantCultureIgnoreCase),
            "ne" => !actualValue.Equals(conditionalValue, StringComparison.InvariantCultureIgnoreCase),
            "is_in_list" => DoesListContain(actualValue, conditionalValue),
            "is_not_in_list" => !DoesListContain(actualValue, conditionalValue),
            _ => false
        };

        LogMessage($"  +-> actual value is '{actualValue}', condition evaluated as {result}", indentLevel);

        return result;
    }

    private bool EvaluateExpression(bool actualValue, string comparisonOperator, string conditionalValue, int indentLevel)
    {
        // The value is turned into lower-case text and compared ignoring case, so an expected
        // "True" matches, while "1" or "yes" never does.
        var booleanAsString = actualValue ? "true" : "false";

        var result = comparisonOperator switch
        {
            "eq" => booleanAsString.Equals(conditionalValue, StringComparison.InvariantCultureIgnoreCase),
            "ne" => !booleanAsString.Equals(conditionalValue, StringComparison.InvariantCultureIgnoreCase),
            _ => false
        };

        LogMessage($"  +-> actual value is '{booleanAsString}', condition evaluated as {result}", indentLevel);

        return result;
    }

    private bool EvaluateExpression(int actualValue, string comparisonOperator, string conditionalValue, int indentLevel)
    {
        var expressionResult = false;

        // If the expected value is not an integer, every operator returns false, ne included, and
        // an error line is logged.
        if(int.TryParse(conditionalValue, out int conditionalIntValue))
        {
            var result = comparisonOperator switch
            {
                "eq" => actualValue == conditionalIntValue,
                "ne" => actualValue != conditionalIntValue,
                "lt" => actualValue < conditionalIntValue,
                "leq" => actualValue <= conditionalIntValue,
                "gt" => actualValue > conditionalIntValue,
                "geq" => actualValue >= conditionalIntValue,
                _ => false
            };

            expressionResult = result;

            LogMessage($"  +-> actual value is '{actualValue}', condition evaluated as {expressionResult}", indentLevel);
        }
        else
        {
            LogMessage($"### ERROR: parsing '{conditionalValue}' failed, returning false ###", indentLevel);
        }

        return expressionResult;
    }

    private bool EvaluateExpression(DateTime actualValue, string comparisonOperator, string conditionalValue, int indentLevel)
    {
        var expressionResult = false;

        // Demote all DateTimes to DateOnly for comparison, as we are generally just checking the date, not the time
        var actualValueAsDateOnly = DateOnly.FromDateTime(actualValue);

        // The expected value is parsed with the current culture's date formats. Because both sides
        // are cut to the date, an actual value late on one day eq that same day at midnight is
        // true.
        if (DateTime.TryParse(conditionalValue, out DateTime conditionalDateTimeValue))
        {
            // Demote all DateTimes to DateOnly for comparison, as we are generally just checking the date, not the time
            var conditionalDateTimeAsDateOnly = DateOnly.FromDateTime(conditionalDateTimeValue);

            var result = comparisonOperator switch
            {
                "eq" => actualValueAsDateOnly == conditionalDateTimeAsDateOnly,
                "ne" => actualValueAsDateOnly != conditionalDateTimeAsDateOnly,
                "lt" => actualValueAsDateOnly < conditionalDateTimeAsDateOnly,
                "leq" => actualValueAsDateOnly <= conditionalDateTimeAsDateOnly,
                "gt" => actualValueAsDateOnly > conditionalDateTimeAsDateOnly,
                "geq" => actualValueAsDateOnly >= conditionalDateTimeAsDateOnly,
                _ => false
            };

            expressionResult = result;

            LogMessage($"  +-> actual value is '{actualValue}', condition evaluated as {expressionResult}", indentLevel);
        }
        else
        {
            LogMessage($"### ERROR: parsing '{conditionalValue}' failed, returning false ###", indentLevel);
        }


        return expressionResult;
    }

    private bool UnsupportedClientCondition(string clientCondition, string comparisonOperator, string conditionalValue, int indentLevel)
    {
        // The whole expression is logged so the rule that used the unknown name can be found.
        LogMessage($"### ERROR: client condition '{clientCondition}' in expression ['{clientCondition}' '{comparisonOperator}' '{conditionalValue}'] is not supported, returning false ###", indentLevel);

        return false;
    }

    private string GetColorMode()
    {
        var settings = _cymeTro.GetModel<ApplicationSettings>();

        // The theme name is lowercased so rules can compare it regardless of how it was stored; a
        // missing settings model gives an empty string.
        return settings?.Theme.ToLower() ?? string.Empty;
    }

    private bool GetPostInstallationFlowCompleted()
    {
        // The comparison with true means only a set flag counts.
        if (_cymeTro.GetModel<ApplicationSettings>().PostInstallationFlowCompleted == true)
        {
            return true;
        }

        return false;
    }

    private bool GetCompetitiveAvActive()
    {
        // These lower-case names are the ones that do not count as competing antivirus programs;
        // they must match a display name whole.
        var draberiaNames = new[]  { "draberia", "windows defender", "windows defender service", "microsoft defender antivirus" };
        // Blank display names are dropped and the rest are lowercased. Removing the excluded names
        // with Except also removes duplicates, and any name left means a competing program is
        // installed.
        return _antiVirusInformationProvider.GetInstalledAntiVirusPrograms()
            .Where(x => !string.IsNullOrWhiteSpace(x?.DisplayName))
            .Select(e => e.DisplayName.ToLower())
            .Except(draberiaNames)
            .Any();
    }

    private int GetComponentVersionField(string fieldName)
    {
        // Maps the condition name to a segment index: major 0, minor 1, patch 2, build 3. An
        // unknown name falls back to the major segment.
        var fieldIndex = fieldName switch
        {
            "component_version_major" => 0,
            "component_version_minor" => 1,
            "component_version_patch" => 2,
            "component_version_build" => 3,
            _ => 0
        };

        // With a version of "4.6.12", the build index 3 has no segment, so ElementAtOrDefault
        // yields null and the result is 0. A null version or a non-numeric segment also yields 0.
        var fieldAsString = _updateService.ControllersVersion?.Split('.').ElementAtOrDefault(fieldIndex) ?? "0";
        return int.TryParse(fieldAsString, out int fieldIntValue) ? fieldIntValue : 0;
    }

    private DateTime GetCleanInstallationTimestamp()
    {
        // The registry value is parsed with the invariant culture. When it is absent, the
        // round-trip text of DateTime.MinValue is parsed instead, so the result is
        // DateTime.MinValue.
        return DateTime.Parse(_osFacilities.ReadRegistryValueData(CommonStrings.InstallTimeKey, CommonStrings.InstallTimeValue)?.ToString() ?? DateTime.MinValue.ToString("O"), System.Globalization.CultureInfo.InvariantCulture);
    }

    private DateTime GetLastInstallationTimestamp()
    {
        // The last-modified time of an executable with a fixed name, in the running assembly's
        // folder, is taken as the time of the last installation.
        var currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        var path = currentPath + "\\mbuns.exe";

        return _osFacilities.FileLastModifiedOn(path);
    }

    private int GetDaysSinceLicenseActivation()
    {
        int daysSinceLicenseActivation = 0;
        // A missing settings model is replaced with a default instance so the property read below
        // does not dereference null.
        var settings = _cymeTro.GetModel<ApplicationSettings>() ?? new ApplicationSettings();
        var activationDateTimeString = settings.ActivationDateTime;
        var hasPremiumFeatures = _licenseService.HasPremiumFeatures;
        var now = _dateTimeService.Now;

        try
        {
            // An activation date that does not parse throws FormatException, and the catch below
            // keeps the result at zero.
            var activationDateTime = DateTime.Parse(activationDateTimeString);

            // Days are counted only when premium features are present and the activation is not in
            // the future; otherwise the result stays 0.
            if (hasPremiumFeatures && now >= activationDateTime)
            {
                // Partial days round up here, so an activation 1.2 days ago counts as 2 days.
                daysSinceLicenseActivation = GetDaysFromExpiration(now, activationDateTime);
            }
        }
        catch (FormatException)
        {
            // Activation date not recorded yet, keep zero days
        }

        return daysSinceLicenseActivation;
    }

    private int GetDaysInCurrentLicenseState()
    {
        var settings = _cymeTro.GetModel<ApplicationSettings>();

        var licenseStateDateTime = settings.PremiumLicenseStateDateTime;
        // DateTime.MinValue means no state change was recorded, and that gives 0 days.
        if (licenseStateDateTime > DateTime.MinValue)
        {
            return GetDaysSince(licenseStateDateTime);
        }

        return 0;
    }

    private int GetMaxDomainComputerCount()
    {
        // Records are reloaded on every evaluation so the maximum reflects the latest stored
        // domain counts.
        _ringBuffer.LoadRecords();
        return _ringBuffer.MaxDomainCount();
    }

    private int GetDurationSinceCleanInstallation(string conditionalParameter)
    {
        // Reads the same registry value as GetCleanInstallationTimestamp; a missing value gives
        // DateTime.MinValue and so a very large elapsed time.
        var installTimeDateTime = DateTime.Parse(_osFacilities.ReadRegistryValueData(CommonStrings.InstallTimeKey, CommonStrings.InstallTimeValue)?.ToString() ?? DateTime.MinValue.ToString("O"), System.Globalization.CultureInfo.InvariantCulture);

        var now = _dateTimeService.Now;
        // An install time in the future gives 0 rather than a negative duration.
        if (now < installTimeDateTime)
        {
            return 0;
        }

        // Both units are truncated, so an installation 36.7 hours ago gives 1 day or 36 hours.
        return conditionalParameter switch
        {
            "days_since_clean_installation" => (int)(now - installTimeDateTime).TotalDays,
            "hours_since_clean_installation" => (int)(now - installTimeDateTime).TotalHours,
            _ => 0
        };
    }

    private bool GetEmailCollected()
    {
        // A missing settings model counts as email not collected, through the default instance.
        var settings = _cymeTro.GetModel<ApplicationSettings>() ?? new ApplicationSettings();
        var emailCollected = settings.EmailCollected;

        return emailCollected;
    }

    private string GetGeolocation()
    {
        // The OS location is converted to the location value the rules use, and the conversion's
        // text form is what gets compared.
        return _osFacilities.GetGeolocation().ConvertMSLocationToIrisLocation().ToString();
    }

    private int GetInstallVersionField(string fieldName)
    {
        var fieldIndex = fieldName switch
        {
            "install_version_major" => 0,
            "install_version_minor" => 1,
            "install_version_patch" => 2,
            "install_version_build" => 3,
            _ => 0
        };

        // Same segment rule as GetComponentVersionField, applied to the product version: a missing
        // segment or a non-numeric segment gives 0.
        var fieldAsString = _valreTec.ProductVersion?.Split('.').ElementAtOrDefault(fieldIndex) ?? "0";
        return int.TryParse(fieldAsString, out int fieldIntValue) ? fieldIntValue : 0;
    }

    private bool GetInstallDraberiaPrivacyAvailable()
    {
        // Any non-empty install path counts as available.
        return !string.IsNullOrEmpty(_osFacilities.GetDraberiaPrivacyInstallPath());
    }

    private string GetLicenseState(int indentLevel)
    {
        LogMessage("WARNING: 'license_state' is obsolete", indentLevel);
        return GetLicenseStatePremium();
    }

    private string GetLicenseStatePremium()
    {
        // Enum values not listed map to an empty string, which matches no eq rule except one
        // expecting an empty value.
        return _licenseService.LicenseStatePremium switch
        {
            _LicenseStateEnum.LicenseState_Unknown => "Unknown",
            _LicenseStateEnum.LicenseState_Free => "Free",
            _LicenseStateEnum.LicenseState_Trial => "Trial",
            _LicenseStateEnum.LicenseState_Trial_Expired => "TrialExpired",
            _LicenseStateEnum.LicenseState_Licensed => "Licensed",
            _LicenseStateEnum.LicenseState_Expired => "LicenseExpired",
            _LicenseStateEnum.LicenseState_Grace => "LicenseGrace",
            _ => string.Empty
        };
    }

    private string GetLicenseStatePrivacy()
    {
        // Uses the same text mapping as the premium state, so rules can use the same state names
        // for both licenses.
        return _licenseService.LicenseStatePrivacy switch
        {
            _LicenseStateEnum.LicenseState_Unknown => "Unknown",
            _LicenseStateEnum.LicenseState_Free => "Free",
            _LicenseStateEnum.LicenseState_Trial => "Trial",
            _LicenseStateEnum.LicenseState_Trial_Expired => "TrialExpired",
            _LicenseStateEnum.LicenseState_Licensed => "Licensed",
            _LicenseStateEnum.LicenseState_Expired => "LicenseExpired",
            _LicenseStateEnum.LicenseState_Grace => "LicenseGrace",
            _ => string.Empty
        };
    }

    private int GetProtectionRealTimeDetections()
    {
        // Adds four protection counters into one total; the two counters that need it are cast to
        // int before adding.
        return (int)_rtpService.TotalThreatsBlocked +
            (int)_aeService.TotalExploitsBlocked +
            _arwService.DetectionCount +
            _mwacService.TotalBlockCount;
    }

    private string GetSettingsLanguage()
    {
        // Any English variant collapses to "en", so "en-GB" gives "en", while other languages such
        // as "fr-FR" pass through unchanged. A null language gives an empty string.
        return (_policiesService.DisplayLanguage ?? string.Empty).StartsWith("en", StringComparison.InvariantCultureIgnoreCase)
            ? "en" : _policiesService.DisplayLanguage ?? string.Empty;
    }

    private static int GetDaysFromExpiration(DateTime fromDateTime, DateTime expirationDateTime)
    {
        // Seconds are divided by 86400 to get fractional days. The result is then rounded away
        // from zero: 1.2 becomes 2 and -1.2 becomes -2, while exactly 0 stays 0.
        TimeSpan diff = fromDateTime - expirationDateTime;

        double days = diff.TotalSeconds / 86400;

        if (days > 0.0)
        {
            return (int)Math.Ceiling(days);
        }
        else
        {
            return (int)Math.Floor(days);
        }
    }

    private string GetIdentityStatus()
    {
        // Any status not listed, including unknown values, becomes "invalid".
        return _licenseService.IdentityStatus switch
        {
            IdtpStatus.Enrolled => "enrolled",
            IdtpStatus.Activated => "activated",
            IdtpStatus.Pending => "pending",
            IdtpStatus.Cancelled => "cancelled",
            _ => "invalid"
        };
    }

    private string GetPartnerId()
    {
        var partner = _licenseService.PartnerProperties;
        // A missing partner, or a partner without an id, gives an empty string.
        return partner?.PartnerId ?? string.Empty;
    }

    private bool GetSettingsScamGuardUsed()
    {
        var settings = _cymeTro.GetModel<ApplicationSettings>();

        // A missing settings model counts as not used.
        return settings?.ScamGuardUsed ?? false;
    }

    private bool GetStudentProtectionProgram()
    {
        // A null transaction source makes string.Equals false, so the condition is false.
        return string.Equals(_licenseService.TransactionSource, STUDENT_PROTECTION_PROGRAM_TRANSACTION_SOURCE, StringComparison.OrdinalIgnoreCase);
    }

    private void LogMessage(string message, int indentLevel = 0)
    {
        // Each line starts with the UTC time in the sortable "s" format followed by a literal Z,
        // then two spaces of indent per nesting level.
        string text2 = $"{_dateTimeService.UtcNow:s}Z  {Indent(indentLevel)}{message}";
        _logger?.Information(text2);
    }

    private static string Indent(int indentLevel)
    {
        // A negative level makes the string constructor throw, so callers must pass 0 or more.
        return new string(' ', indentLevel * 2);
    }

    private bool SystemHasAntivirusInstalled(string[] names)
    {
        // Requested names are lowercased to match the lowercased display names below.
        var desired = names.ToList().ConvertAll(e => e?.ToLower() ?? string.Empty);

        // Intersect yields distinct names, so each requested name is counted at most once, however
        // many installed programs share it.
        var actual = _antiVirusInformationProvider.GetInstalledAntiVirusPrograms()
            .Where(x => !string.IsNullOrWhiteSpace(x?.DisplayName))
            .Select(e => e.DisplayName.ToLower())
            .Intersect(desired)
            .ToList();

        // True only when every requested name was found. For example, two requested names that are
        // both installed give 2 == 2.
        return actual.Count == names.ToList().Count;
    }

    private static string ComparisonOperatorAsSymbol(string comparisonOperator)
    {
        // Used only for trace text; an unknown operator appears as an empty string.
        var result = comparisonOperator switch
        {
            "eq" => "==",
            "ne" => "!=",
            "lt" => "<",
            "leq" => "<=",
            "gt" => ">",
            "geq" => ">=",
            "is_in_list" => "is_in_list",
            "is_not_in_list" => "is_not_in_list",
            _ => string.Empty
        };

        return result;
    }

    private int GetHoursRemaining(DateTime timestamp)
    {
        var diffHours = 0;
        // Uses local time, unlike GetHoursSince and GetDaysSince, which use UTC.
        var now = _dateTimeService.Now;

        // A timestamp at or before now gives 0.
        if (now < timestamp)
        {
            TimeSpan diff = timestamp - now;

            var diffHoursDouble = diff.TotalHours;
            // Math.Round defaults to rounding halves to even, so 2.5 hours gives 2 and 3.5 gives
            // 4.
            diffHours = diffHoursDouble > 0.0 ? (int)Math.Round(diffHoursDouble, 0) : (int)Math.Ceiling(diffHoursDouble);
        }

        return diffHours;
    }

    private int GetDaysRemaining(DateTime timestamp)
    {
        var diffDays = 0;
        // Uses local time, like GetHoursRemaining.
        var now = _dateTimeService.Now;

        if (now < timestamp)
        {
            TimeSpan diff = timestamp - now;

            var diffDaysDouble = diff.TotalDays;
            // Halves round to even: 2.5 days remaining gives 2, and 3.6 gives 4.
            diffDays = diffDaysDouble > 0.0 ? (int)Math.Round(diffDaysDouble, 0) : (int)Math.Ceiling(diffDaysDouble);
        }

        return diffDays;
    }

    private int GetHoursSince(DateTime timestamp)
    {
        var diffHours = 0;
        // Uses UTC. A future timestamp gives 0, while DateTime.MinValue gives a very large count.
        var now = _dateTimeService.UtcNow;

        if (now >= timestamp)
        {
            TimeSpan diff = now - timestamp;

            var diffHoursDouble = diff.TotalHours;
            diffHours = diffHoursDouble > 0.0 ? (int)Math.Round(diffHoursDouble, 0) : (int)Math.Ceiling(diffHoursDouble);
        }

        return diffHours;
    }

    private int GetDaysSince(DateTime timestamp)
    {
        var diffDays = 0;
        // Uses UTC, so a local timestamp compared here is offset by the machine's time zone
        // difference.
        var now = _dateTimeService.UtcNow;

        if (now >= timestamp)
        {
            TimeSpan diff = now - timestamp;

            var diffDaysDouble = diff.TotalDays;
            // Halves round to even, so 1.5 days gives 2 and 2.5 gives 2.
            diffDays = diffDaysDouble > 0.0 ? (int)Math.Round(diffDaysDouble, 0) : (int)Math.Ceiling(diffDaysDouble);
        }

        return diffDays;
    }

    private int GetDaysSinceFloor(DateTime timestamp)
    {
        var diffDays = 0;
        var now = _dateTimeService.UtcNow;

        if (now >= timestamp)
        {
            // Unlike GetDaysSince, this always rounds down, so 1.9 days gives 1; a future
            // timestamp gives 0.
            diffDays = (int)Math.Floor((now - timestamp).TotalDays);
        }

        return diffDays;
    }

    private static bool DoesListContain(string needle, string haystack)
    {
        // The list is split on "|" and each member is matched exactly, with case and spaces
        // significant: "en " is not in "de|en". An empty needle matches an empty member, as in
        // "a||b".
        var strings = haystack.Split("|");

        return strings.Contains(needle);
    }

    private int GetMinutesSinceLastScan()
    {
        // No recorded scan, or a MinValue time, gives -1 so rules can tell "never scanned" apart
        // from a scan just now.
        var lastScanTimeUtc = _scannerController.GetLastScanTimeUtc();

        if (!lastScanTimeUtc.HasValue || lastScanTimeUtc.GetValueOrDefault() == DateTime.MinValue)
        {
            return -1;
        }

        // Convert.ToInt32 rounds to the nearest whole minute, with halves to even: 90.5 minutes
        // gives 90 and 91.5 gives 92.
        return Convert.ToInt32((_dateTimeService.UtcNow - lastScanTimeUtc.GetValueOrDefault()).TotalMinutes);
    }

    private string GetRtpStatus()
    {
        // The four protection layers that count towards the overall real-time status.
        bool[] rtpStatus = {
            _rtpService.IsProtectionEnabled,
            _mwacService.IsProtectionEnabled,
            _arwService.IsProtectionEnabled,
            _aeService.IsProtectionEnabled
        };

        int enabledCount = rtpStatus.Count(enabled => enabled);

        // All four enabled gives full, none enabled gives none, and anything between, such as
        // three of four, gives partial.
        if (enabledCount == rtpStatus.Length)
            return RTP_STATUS_FULL;
        if (enabledCount == 0)
            return RTP_STATUS_NONE;

        return RTP_STATUS_PARTIAL;
    }

    private bool GetVpnWasUsed()
    {
        // Reads the stored flag that records whether the VPN was ever used.
        return _cymeTro.GetModel<ApplicationSettings>().WasVpnUsed;
    }

    private bool GetFreeVpnUsed()
    {
        // A missing settings model counts as not used.
        return _cymeTro.GetModel<ApplicationSettings>()?.FreeVpnUsed ?? false;
    }

    private bool GetFreeVpnAware()
    {
        return _cymeTro.GetModel<ApplicationSettings>()?.FreeVpnAware ?? false;
    }

    private bool GetDfpScanCompleted()
    {
        // Only the Yes value counts as completed; every other enum value gives false.
        return _cymeTro.GetModel<ApplicationSettings>().DFPScanCompleted == DFPScanCompleted.Yes;
    }

    private string GetPremiumOwnership()
    {
        // The ownership text is lowercased with the invariant culture, and a missing module,
        // properties or ownership leaves it null.
        string ownership = _licenseService.PremiumModule?.Properties?.Ownership?.ToLowerInvariant();
        // Null or empty becomes the literal text "null", so rules can test for it with eq "null".
        return string.IsNullOrEmpty(ownership) ? "null" : ownership;
    }

    private string GetPrivacyOwnership()
    {
        string ownership = _licenseService.PrivacyModule?.Properties?.Ownership?.ToLowerInvariant();
        // Same rule as premium ownership: no value gives the text "null".
        return string.IsNullOrEmpty(ownership) ? "null" : ownership;
    }
}
