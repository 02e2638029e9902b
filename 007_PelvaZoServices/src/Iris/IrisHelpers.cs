using PelvaZo.Services.Dto;
using PelvaZo.Services.Iris.Enums;
using PelvaZo.Services.Iris.Models.ControlStatementChain;
using PelvaZo.Services.Interfaces;
using System;
using System.Net.NetworkInformation;

namespace PelvaZo.Services.Iris;

public class ClientFlagStrings
{
    public const string TurnOffTrialNotificationExperimentName = "SOLSALIX-10247";
    public const string TurnOffLcmClientFlagName = "campaign.experiment.mb5noisycricketseries";

    public const string TurnOnStatisticalTelemetryCollection = "campaign.experiment.solsalix11599";

    public const string RtpScreenExperimentFlagName = "campaign.experiment.solsalix11659";
    public const string RtpScreenExperimentId = "solsalix-11659";

    public const string TrailExpiringNotificationCopyExperimentFlagName = "campaign.experiment.solsalix12105";
    public const string TrailExpiringNotificationCopyExperimentId = "solsalix-12105";

    public const string ScanCardButtonStyleExperimentFlagName = "campaign.experiment.solsalix12096";
    public const string ScanCardButtonStyleExperimentId = "solsalix-12096";

    public const string ChangeVpnDisconnectedMessageExperimentFlagName = "campaign.experiment.solsalix12767";
    public const string ChangeVpnDisconnectedMessageExperimentId = "solsalix-12767";

    public const string TutorialAutoLaunchExperimentFlagName = "campaign.experiment.solsalix13395";
    public const string TutorialAutoLaunchExperimentId = "solsalix-13395";

    public const string OmniscanUpsellCtaExperimentFlagName = "campaign.experiment.solsalix13232";
    public const string OmniscanUpsellCtaExperimentId = "solsalix-13232";

    public const string LicenseExpirationNotificationExperimentFlagName = "campaign.experiment.solsalix13501";
    public const string LicenseExpirationNotificationExperimentId = "solsalix-13501";

    public const string OnboardingRedesignExperimentFlagName = "campaign.experiment.solsalix13704";
    public const string OnboardingRedesignExperimentId = "solsalix-13704";

    public const string HeaderCTAButtonExperimentFlagName = "campaign.experiment.solsalix13710";
    public const string HeaderCTAButtonExperimentId = "solsalix-13710";

    public const string TrialExpiringDialogExperimentFlagName = "campaign.experiment.solsalix13944";
    public const string TrialExpiringDialogExperimentId = "solsalix-13944";

    public const string ScanResultExperimentDialogFlagName = "campaign.experiment.solsalix13945";
    public const string ScanResultExperimentId = "solsalix-13945";

    public const string MwacNotificationGroupingExperimentFlagName = "campaign.experiment.solsalix13879";
    public const string MwacNotificationGroupingExperimentId = "solsalix-13879";

    // Special client flags used to trigger specific behavior
    public const string TurnOffVpnOnlyTrayMenu = "disable_feature.vpnTray";
    public const string TurnOffIdentityScan = "disable_feature.identity-scan";
    public const string HideToolsFeature = "disable_feature.tools";
    public const string HideScamGuard = "disable_feature.scamGuard";
    public const string DisableMonthlySummary = "disable_feature.monthlySummary";
    public const string EnableFreeVPN = "enable_feature.freeVPN";

    public const string ControlVariantTelemetryString = "control";
    public const string TestOneVariantTelemetryString = "test1";
}

public class CommonIrisConfigurationNames
{
    public const string MySubscriptionBulletPointsCta = "mb5_mysubscription-icon-header-body-bulletpoints-cta";
    public const string TrialExpiring = "mb5-trial-expiring";
}

public class CommonIrisMethods
{
    private const int SECONDS_PER_MINUTE = 60;
    private const int MINUTES_PER_HOUR = 60;
    private const int SECONDS_PER_HOUR = 3600;
    private const string DEFAULT_LANGUAGE_CODE = "en-US";
    private const long ALWAYS_VISIBLE_FREQUENCY = -1;
    private const int UNLIMITED_DISPLAY_COUNT = -1;

    public enum NextCheckRange
    {
        StaggeredCheck,
        DailyCheck,
        RecoveryCheck,
    }

    /// <summary>
    /// Computes the time of the next "Iris check" (talking to the server, sending the system profile, etc). The next
    /// check is relative from a specified point of time. 
    /// </summary>
    /// <param name="now">The reference time</param>
    /// <param name="range">The range of times used when calculating how far into the future the next check should occur</param>
    /// <param name="cymeTro">Settings holding the client flags, which provide the interval used for the daily check</param>
    /// <returns></returns>
    public static DateTime GetNextCheckTime(DateTime now, NextCheckRange range, ICymeTro cymeTro)
    {
        // Result is a delay in seconds added to now.
        var nextCheckIn = range switch
        {
            // Staggered check is SEVERAL seconds from now. This is calculated
            // by getting a random number between 0 and 24 hours in seconds.
            NextCheckRange.StaggeredCheck => GenerateUniformRandomValue(0, (int)TimeSpan.FromHours(24).TotalSeconds),

            // Recovery check is prior to actual check
            NextCheckRange.RecoveryCheck => (int)TimeSpan.FromHours(4).TotalSeconds,

            // Daily check for old or unregistered product
            NextCheckRange.DailyCheck => GetRecheckTimerInterval(cymeTro) * SECONDS_PER_HOUR,

            // Default check-in interval
            _ => (int)TimeSpan.FromHours(24).TotalSeconds,
        };

        // Compute specific time
        return now + TimeSpan.FromSeconds(nextCheckIn);
    }

    /// <summary>
    /// Get recheck interval expressed in hours. Returns default value if a valid value
    /// is not provided.
    /// </summary>
    /// <param name="cymeTro">Settings holding the client flags.</param>
    /// <returns>The check-in interval from the client flags.</returns>
    public static int GetRecheckTimerInterval(ICymeTro cymeTro)
    {
        int recheckIntervalInHours = 24;

        // A missing flag yields "-1", which parses but falls outside 1 to 24, giving the 24-hour
        // default.
        var intervalFlagRawValue = GetClientFlagRawValue(CommonIrisStrings.CHECK_INTERVAL_CLIENT_FLAG_NAME, cymeTro);

        int interval;
        if (int.TryParse(intervalFlagRawValue, out interval))
        {
            // Values outside 1 to 24 fall back to 24; for example 0 or 48 both give 24.
            recheckIntervalInHours = (interval >= 1 && interval <= 24)
                ? interval
                : 24;
        }

        return recheckIntervalInHours;
    }

    public static string GetClientFlagRawValue(string clientFlagName, ICymeTro cymeTro)
    {
        if (cymeTro.GetModel<IrisSettings>().ClientFlags.TryGetValue(clientFlagName, out var clientFlagValueResult))
        {
            return clientFlagValueResult.Value;
        }

        //Not configured value for the desired client flag
        return "-1";
    }

    /// <summary>
    /// Generate A random number for a winsdows 32 bit integer
    /// </summary>
    /// <param name="lowRange"> low range of random number</param>
    /// <param name="highRange"> high range of random number</param>
    /// <returns></returns>
    public static int GenerateUniformRandomValue(int lowRange, int highRange)
    {
        // The upper bound is exclusive; highRange must be at least lowRange or Random.Next throws.
        var randomNumber = new Random().Next(lowRange, highRange);
        return randomNumber;
    }

    public static bool IsUrlInAllowList(string url)
    {
        // A bare "#" is accepted as a placeholder link.
        if (url == "#")
        {
            return true;
        }

        var regex_options = System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled;
        // Requires https and a host that is exactly one of these domains or a subdomain of one;
        // the optional path must begin with a slash, so a lookalike suffix such as .com.other does
        // not match.
        var allowed_mwb_url = new System.Text.RegularExpressions.Regex(@"(^https:\/\/([a-z0-9-]+[.])*(draberia|fenbebex|alchemer)[.]com(\/.*)?$)", regex_options);
        var allowed_ads_url = new System.Text.RegularExpressions.Regex(@"(^https:\/\/ad[.]doubleclick[.]net(\/.*)?$)", regex_options);

        if (allowed_mwb_url.IsMatch(url) || allowed_ads_url.IsMatch(url))
        {
            return true;
        }

        return false;
    }

    public static string ConvertIrisConfigurationPropertyToNotificationViewName(string configuration)
    {
        return configuration switch
        {
            "toaster_left_icon_header_body_cta" => "IrisNotificationTemplateLeftIconView",
            "toaster_center_icon_header_body_cta" => "IrisNotificationTemplateCenterTopIconView",
            "toaster_banner_ad_cta" => "IrisNotificationTemplateBannerView",
            "toaster_full_asset_cta" => "IrisNotificationTemplateFullAssetView",
            _ => ""
        };
    }

    /// <summary>
    /// Maps a variant name to its numeric string; unknown or differently cased names give "-1".
    /// </summary>
    public static string ConvertVariantToAudid(string variant)
    {
        return variant switch
        {
            "control" => "0",
            "test1" => "1",
            "test2" => "2",
            "test3" => "3",
            _ => "-1"
        };
    }

    public static string SanitizeDisplayLanguage(string displayLanguage)
    {
        // Exact match first, then underscore form such as en_US becoming en-US.
        if (TranslationService.SupportedLanguages.Contains(displayLanguage))
        {
            return displayLanguage;
        }

        // See if the language uses a different format
        string formattedLanguage = displayLanguage.Replace("_", "-");
        if (TranslationService.SupportedLanguages.Contains(formattedLanguage))
        {
            return formattedLanguage;
        }

        // See if the language is one of our supported languages, but specified with a different region (e.g. fr-CA becomes fr-FR)
        formattedLanguage = displayLanguage.ToLower();
        if (formattedLanguage.Length == 2 && formattedLanguage != "pt") // pt is invalid - we only support pt-BR
        {
            foreach (string supportedLanguage in TranslationService.SupportedLanguages)
            {
                if (supportedLanguage.Split("-")[0] == formattedLanguage)
                {
                    return supportedLanguage;
                }
            }
        }

        // Language not supported. Return the default.
        return DEFAULT_LANGUAGE_CODE;
    }

    /// <summary>
    /// Determines whether the message should be displayed to the user.
    /// </summary>
    /// <param name="message">The message/notification to maybe be shown.</param>
    /// <param name="messageTrackingData">Structure containing display count and last show time.</param>
    /// <param name="logger">Optional logger. Null by default.</param>
    /// <param name="indentLevel">Optional indent level. Defaults to 0, used to indent messages logged to console and/or log files.</param>
    /// <returns>true if the message should be shown, false otherwise</returns>
    public static bool CheckDisplayCountAndFrequency(Message message, MessageTrackingData messageTrackingData, Serilog.ILogger? logger = null, int indentLevel = 0)
    {
        int displayCount = messageTrackingData.DisplayCount;
        DateTime lastShownOn = messageTrackingData.LastShownOn;
        int maxDisplayCount = message.Metadata.DisplayCount;
        long displayFrequency = message.Metadata.Frequency;
        LogMessage($"Checking message {message.Id} for target {message.TargetId} ('{message.Title}')", logger, indentLevel);
        LogMessage($"- display count = '{displayCount}'", logger, indentLevel);
        LogMessage($"- last shown on = '{lastShownOn:s}Z'", logger, indentLevel);

        // check maximum display count
        if (maxDisplayCount != UNLIMITED_DISPLAY_COUNT && displayCount >= maxDisplayCount)
        {
            LogMessage($"- this message has already been shown {displayCount} out of {maxDisplayCount} times", logger, indentLevel);
            return false;
        }

        // check display frequency
        if (displayFrequency == ALWAYS_VISIBLE_FREQUENCY)
        {
            LogMessage($"- this message has a frequency of {displayFrequency}, so the target is always visible", logger, indentLevel);
            return true;
        }

        DateTime now = DateTime.UtcNow;
        // Frequency is in seconds and cast to int, so values beyond int range wrap; for 86400 a
        // message shown at 09:00 UTC is hidden until 09:00 UTC next day.
        TimeSpan frequency = TimeSpan.FromSeconds((int)displayFrequency);
        // lastShownOn is compared with UtcNow, so it must be stored in UTC.
        if (lastShownOn + frequency > now)
        {
            LogMessage($"- this message has a frequency of {frequency}" +
                $" and was already shown {now - lastShownOn} ago", logger, indentLevel);
            return false;
        }

        return true;
    }

    // We send telemetry in UTC time, so follow that same pattern here.
    public static void LogMessage(string message, Serilog.ILogger? logger, int indentLevel = 0)
    {
        // indentation helps us see which resources tie to which messages
        string indent = new(' ', indentLevel * 2);
        // Each indent level adds two spaces, so level 2 gives four.
        logger?.Information($"{DateTime.UtcNow:s}Z  {indent}{message}");
    }

    /// <summary>
    /// Simple method to convert our enum to a string for telemetry.
    /// </summary>
    /// <param name="variant">The variant as an enum</param>
    /// <returns>The variant as a string</returns>
    public static string ConvertVariantEnumToString(TestVariant variant)
    {
        return variant switch
        {
            TestVariant.TestOne => "test1",
            TestVariant.TestTwo => "test2",
            TestVariant.TestThree => "test3",
            TestVariant.TestFour => "test4",
            TestVariant.TestFive => "test5",
            TestVariant.TestSix => "test6",
            TestVariant.TestSeven => "test7",
            TestVariant.TestEight => "test8",
            TestVariant.Control => "control",
            _ => "invalid",
        };
    }

    /// <summary>
    /// Simple method to convert a string into our enum.
    /// </summary>
    /// <param name="variant">The variant as a string</param>
    /// <returns>The variant as an enum</returns>
    public static TestVariant ConvertVariantStringToEnum(string variant)
    {
        // Matching is case-insensitive; unknown strings give Invalid rather than throwing.
        return variant.ToLower() switch
        {
            "control" => TestVariant.Control,
            "test1" => TestVariant.TestOne,
            "test2" => TestVariant.TestTwo,
            "test3" => TestVariant.TestThree,
            "test4" => TestVariant.TestFour,
            "test5" => TestVariant.TestFive,
            "test6" => TestVariant.TestSix,
            "test7" => TestVariant.TestSeven,
            "test8" => TestVariant.TestEight,
            _ => TestVariant.Invalid,
        };
    }

    public static void UpdateLastShownTime(ICymeTro cymeTro, DateTime lastShownDateTime)
    {
        // Persists the time used as the last notification shown.
        cymeTro.AddOrUpdate<IrisSettings>(s => s.LastNotificationShown = lastShownDateTime);
    }
}

/// <summary>
/// These are mutable static fields, not constants, so assigning them changes lookups for every
/// caller.
/// </summary>
public static class CommonIrisStrings
{
    // These strings contain the keys that we use when identifying Object Types in Iris resources
    public static string OBJECT_TYPE_CONDITIONAL_PARAMETER = "con_par";
    public static string OBJECT_TYPE_CONTROL_STATEMENT = "ctrl_stmt_eval";
    public static string EXPERIMENT_CAMPAIGNS_IDENTIFIER = "campaign.";
    public static string CHECK_INTERVAL_CLIENT_FLAG_NAME = "settings.iris_check_in_interval";
}

public class CommonIrisTargetActions
{
    public const string ShowMB3Reports = "cta-show-mb3-reports";
    public const string ShowIrisPopupFromTray = "cta-showirispopupfromtray";
    public const string StartTrial = "cta-start-trial";
    public const string ShowDashboard = "cta-show-dashboard";
    public const string ShowQuarantine = "cta-show-quarantine";
    public const string ShowProtection = "cta-show-protection";
    public const string ShowActivation = "cta-show-activation";
    public const string OpenLink = "cta-link";
    public const string OpenCartLink = "cta-link-cart";
    public const string OpenLinkKnowledgeBase = "cta-link-kba";
    public const string OpenLinkBlog = "cta-link-blog";
    public const string OpenLinkMyAccount = "cta-link-myaccount";
    public const string OpenLinkProductCart = "cta-show-productcart";
    public const string ShowTrialSummary = "cta-showtrialsummary";
    public const string StartBackgroundScan = "cta-start-scan-background";
    public const string StartScanOpenUi = "cta-start-scan-open-ui";
    public const string ShowVpn = "cta-show-vpn";
    public const string ShowSecurityAdvisor = "cta-show-securityadvisor";
    public const string ShowDetectionHistory = "cta-show-detection-history";
    public const string ShowSettingsGeneral = "cta-show-settings-general";
    public const string ShowIdentityEmailEntry = "cta-show-identityemailentry";
    public const string ShowScanScheduler = "cta-show-scanscheduler";
    public const string ShowTools = "cta-show-tools";
    public const string ShowIdentity = "cta-show-identity";
    public const string ShowScamGuard = "cta-show-scam-guard";
    public const string ShowPrivacyControls = "cta-show-privacy-controls";
    public const string ShowTrialToFreeWizard = "cta-show-trial-to-free-wizard";
    public const string ShowWebcamMonitoring = "cta-show-webcam-monitoring";
    public const string EnableWebcamMonitoring = "cta-enable-webcam-monitoring";
    public const string ShowUpgrade = "cta-show-upgrade";
}

public class CommonIrisTargetIds
{
    public const int ToasterNotificationTarget = 500000;
    public const int TrialExpiringNotificationTarget = 500001;
    public const int ScanSummaryThreatsFoundTarget = 500011;
    public const int ScanSummaryNoThreatsFoundTarget = 500012;
    public const int MySubscriptionUpsellBannerTarget = 500020;
}
