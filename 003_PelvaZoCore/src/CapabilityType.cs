using System.Text.Json.Serialization;

namespace PelvaZo.Core;

/// <summary>
/// Enumeration of available cloud analysis capabilities
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum CapabilityType
{
    /// <summary>
    /// URL scanning and validation
    /// </summary>
    [JsonPropertyName("scan_url")]
    ScanUrl,

    /// <summary>
    /// Phone number analysis and scam detection
    /// </summary>
    [JsonPropertyName("scan_phone")]
    ScanPhone,

    /// <summary>
    /// Email address analysis and phishing detection
    /// </summary>
    [JsonPropertyName("scan_email")]
    ScanEmail,

    /// <summary>
    /// Report indicators of compromise
    /// </summary>
    [JsonPropertyName("report_indicator")]
    ReportIndicator,

    /// <summary>
    /// Enhanced reasoning and analysis
    /// </summary>
    [JsonPropertyName("reasoning")]
    Reasoning,

    /// <summary>
    /// OpenAI web search capability
    /// </summary>
    [JsonPropertyName("openai_web_search")]
    OpenAIWebSearch,

    /// <summary>
    /// Fetch Trusted Advisor status for ScamGuard
    /// </summary>
    [JsonPropertyName("fetch_trusted_advisor_status")]
    FetchTrustedAdvisorStatus,
    ScanURL = ScanUrl,
    UrlCapability = ScanUrl,
    PhoneCapability = ScanPhone,
    EmailCapability = ScanEmail,
    Report = ReportIndicator,
    scan_url = ScanUrl,
    scan_phone_number = ScanPhone,
    scan_email = ScanEmail,
    report_indicator = ReportIndicator
}
