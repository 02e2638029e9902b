/*
 * Lists the kinds of events in a streamed response, each marked with a dotted wire name through
 * JsonPropertyName and converted as a string by JsonStringEnumConverter. Members take implicit
 * values from zero in declaration order, so ResponseCreated is 0 and ResponseFailed is 24.
 * Inserting a member mid-list shifts every later number.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum StreamEventType
{
    [JsonPropertyName("response.created")]
    ResponseCreated,

    [JsonPropertyName("response.in_progress")]
    ResponseInProgress,

    [JsonPropertyName("response.output_item.added")]
    OutputItemAdded,

    [JsonPropertyName("response.output_item.done")]
    OutputItemDone,

    [JsonPropertyName("response.text.delta")]
    TextDelta,

    [JsonPropertyName("response.text.done")]
    TextDone,

    [JsonPropertyName("response.reasoning_summary_part.added")]
    ReasoningSummaryPartAdded,

    [JsonPropertyName("response.reasoning_summary_part.done")]
    ReasoningSummaryPartDone,

    [JsonPropertyName("response.reasoning_summary_text.delta")]
    ReasoningSummaryTextDelta,

    [JsonPropertyName("response.reasoning_summary_text.done")]
    ReasoningSummaryTextDone,

    /// <summary>
    /// Each of the four tools has an in_progress event and a completed event, and all four follow
    /// this same two-step pattern.
    /// </summary>
    [JsonPropertyName("response.scan_url_tool.in_progress")]
    ScanUrlToolInProgress,

    [JsonPropertyName("response.scan_url_tool.completed")]
    ScanUrlToolCompleted,

    [JsonPropertyName("response.scan_phone_tool.in_progress")]
    ScanPhoneToolInProgress,

    [JsonPropertyName("response.scan_phone_tool.completed")]
    ScanPhoneToolCompleted,

    [JsonPropertyName("response.scan_email_tool.in_progress")]
    ScanEmailToolInProgress,

    [JsonPropertyName("response.scan_email_tool.completed")]
    ScanEmailToolCompleted,

    [JsonPropertyName("response.report_indicator_tool.in_progress")]
    ReportIndicatorToolInProgress,

    [JsonPropertyName("response.report_indicator_tool.completed")]
    ReportIndicatorToolCompleted,

    [JsonPropertyName("response.web_search_tool.in_progress")]
    WebSearchToolInProgress,

    /// <summary>
    /// Only the web search tool adds a middle searching stage between in_progress and completed.
    /// </summary>
    [JsonPropertyName("response.web_search_tool.searching")]
    WebSearchToolSearching,

    [JsonPropertyName("response.web_search_tool.completed")]
    WebSearchToolCompleted,

    [JsonPropertyName("response.content_part.added")]
    ContentPartAdded,

    [JsonPropertyName("response.content_part.done")]
    ContentPartDone,

    /// <summary>
    /// Completed and failed are separate members, so a consumer must handle both.
    /// </summary>
    [JsonPropertyName("response.completed")]
    ResponseCompleted,

    [JsonPropertyName("response.failed")]
    ResponseFailed,
}
