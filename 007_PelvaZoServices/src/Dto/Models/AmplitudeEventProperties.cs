/*
 * Carries the properties of one analytics event as a flat JSON object whose keys come from the
 * JsonPropertyName attributes, not from the C# names. Most values are strings even when they hold
 * numbers or flags, such as ThreatsFound or IsFirstActivation. Only the members typed as nullable
 * ints, longs or bools keep numeric or boolean JSON types. Every member is optional.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// The properties of one analytics event; members left null are not written.
/// </summary>
public class AmplitudeEventProperties
{
    /// <summary>
    /// Key styles are mixed: camelCase, snake_case such as flag_key and cta_name, and all-lowercase
    /// pathname. Renaming a property leaves the output unchanged, while changing a key changes what
    /// is sent.
    /// </summary>
    [JsonPropertyName("source")]
    public string Source { get; set; }

    [JsonPropertyName("category")]
    public string Category { get; set; }

    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("content")]
    public string Content { get; set; }

    [JsonPropertyName("audience")]
    public string Audience { get; set; }

    [JsonPropertyName("campaign")]
    public string Campaign { get; set; }

    [JsonPropertyName("variant")]
    public string Variant { get; set; }

    [JsonPropertyName("flag_key")]
    public string FlagKey { get; set; }

    [JsonPropertyName("url")]
    public string Url { get; set; }

    [JsonPropertyName("page")]
    public string Page { get; set; }

    [JsonPropertyName("scanType")]
    public string ScanType { get; set; }

    [JsonPropertyName("scanTrigger")]
    public string ScanTrigger { get; set; }

    /// <summary>
    /// Threat counts are strings, so they are written as JSON strings such as "3" rather than
    /// numbers.
    /// </summary>
    [JsonPropertyName("threatsFound")]
    public string ThreatsFound { get; set; }

    [JsonPropertyName("threatsQuarantined")]
    public string ThreatsQuarantined { get; set; }

    /// <summary>
    /// A nullable int lets a null stay distinct from a real count of 0. A plain int would always
    /// write a number.
    /// </summary>
    [JsonPropertyName("itemsScanned")]
    public int? ItemsScanned { get; set; }

    [JsonPropertyName("scanDurationSec")]
    public int? ScanDurationSec { get; set; }

    [JsonPropertyName("breachesFound")]
    public int? BreachesFound { get; set; }

    [JsonPropertyName("reason")]
    public string Reason { get; set; }

    [JsonPropertyName("recommendations")]
    public string Recommendations { get; set; }

    [JsonPropertyName("cta_name")]
    public string CtaName { get; set; }

    [JsonPropertyName("experimentId")]
    public string ExperimentId { get; set; }

    [JsonPropertyName("idtpStatus")]
    public string IdtpStatus { get; set; }

    [JsonPropertyName("action")]
    public string Action { get; set; }

    [JsonPropertyName("direction")]
    public string Direction { get; set; }

    [JsonPropertyName("whatsNewVersion")]
    public string WhatsNewVersion { get; set; }

    [JsonPropertyName("isFirstActivation")]
    public string IsFirstActivation { get; set; }

    /// <summary>
    /// DaysSincePurchase and DaysRemaining are strings, unlike the numeric count members.
    /// </summary>
    [JsonPropertyName("daysSincePurchase")]
    public string DaysSincePurchase { get; set; }

    [JsonPropertyName("days_remaining")]
    public string DaysRemaining { get; set; }

    [JsonPropertyName("duration")]
    public string Duration { get; set; }

    [JsonPropertyName("itemsFilter")]
    public string ItemsFilter { get; set; }

    [JsonPropertyName("directionFilter")]
    public string DirectionFilter { get; set; }

    [JsonPropertyName("actionFilter")]
    public string ActionFilter { get; set; }

    /// <summary>
    /// A long holds sizes above 2,147,483,647 bytes, for example 5,000,000,000. TotalSize uses the
    /// same type.
    /// </summary>
    [JsonPropertyName("fileSize")]
    public long? FileSize { get; set; }

    [JsonPropertyName("spotlight")]
    public string Spotlight { get; set; }

    [JsonPropertyName("filesScannedShown")]
    public string FilesScannedShown { get; set; }

    [JsonPropertyName("processesMonitoredShown")]
    public string ProcessesMonitoredShown { get; set; }

    [JsonPropertyName("threatsBlockedShown")]
    public string ThreatsBlockedShown { get; set; }

    [JsonPropertyName("issuesResolvedShown")]
    public string IssuesResolvedShown { get; set; }

    [JsonPropertyName("tab")]
    public string Tab { get; set; }

    [JsonPropertyName("threadId")]
    public string ThreadId { get; set; }

    [JsonPropertyName("verdict")]
    public string Verdict { get; set; }

    [JsonPropertyName("transactionSource")]
    public string TransactionSource { get; set; }

    [JsonPropertyName("subscriptionId")]
    public string SubscriptionId { get; set; }

    [JsonPropertyName("filesNumber")]
    public int? FilesNumber { get; set; }

    [JsonPropertyName("totalSize")]
    public long? TotalSize { get; set; }

    /// <summary>
    /// Written as a JSON array of ShredError objects, with each element shaped by that type's own
    /// members.
    /// </summary>
    [JsonPropertyName("shredErrors")]
    public ShredError[] ShredErrors { get; set; }

    /// <summary>
    /// Each Prev/New pair holds a value before and after one change, as nullable ints so either
    /// side can be left unset.
    /// </summary>
    [JsonPropertyName("premiumVolumeUsedPrev")]
    public int? PremiumVolumeUsedPrev { get; set; }

    [JsonPropertyName("premiumVolumeUsedNew")]
    public int? PremiumVolumeUsedNew { get; set; }

    [JsonPropertyName("privacyVolumeUsedPrev")]
    public int? PrivacyVolumeUsedPrev { get; set; }

    [JsonPropertyName("privacyVolumeUsedNew")]
    public int? PrivacyVolumeUsedNew { get; set; }

    [JsonPropertyName("uiVolumeUsedPrev")]
    public int? UIVolumeUsedPrev { get; set; }

    [JsonPropertyName("uiVolumeUsedNew")]
    public int? UIVolumeUsedNew { get; set; }

    [JsonPropertyName("value")]
    public string Value { get; set; }

    [JsonPropertyName("dfpReportStatus")]
    public string DfpReportStatus { get; set; }

    [JsonPropertyName("defaultSubscriptionAvailable")]
    public bool? DefaultSubscriptionAvailable { get; set; }

    [JsonPropertyName("status")]
    public string Status { get; set; }

    /// <summary>
    /// The key is the all-lowercase "pathname", while the property is PathName.
    /// </summary>
    [JsonPropertyName("pathname")]
    public string PathName { get; set; }

    /// <summary>
    /// IrisMessageId is numeric, while IrisContent and IrisAudienceId are strings.
    /// </summary>
    [JsonPropertyName("irisMessageId")]
    public int? IrisMessageId { get; set; }

    [JsonPropertyName("irisContent")]
    public string IrisContent { get; set; }

    [JsonPropertyName("irisAudienceId")]
    public string IrisAudienceId { get; set; }

    [JsonPropertyName("processPath")]
    public string ProcessPath { get; set; }

    [JsonPropertyName("app")]
    public string App { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    /// <summary>
    /// A bool? writes true, false or null, which keeps "not set" apart from false.
    /// </summary>
    [JsonPropertyName("whitelisted")]
    public bool? Whitelisted { get; set; }

    [JsonPropertyName("notification")]
    public bool? Notification { get; set; }
}
