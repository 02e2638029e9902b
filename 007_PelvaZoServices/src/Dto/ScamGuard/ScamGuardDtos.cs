using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using PelvaZo.Core;

namespace PelvaZo.Services.Dto.ScamGuard;

/// <summary>
/// The error the assistant service reports for a request.
/// </summary>
public class ResponseError
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("message")]
    public string Message { get; set; }

    [JsonPropertyName("details")]
    public Dictionary<string, object> Details { get; set; }
}

/// <summary>
/// One answer of the assistant: its ids, status, output items or error.
/// </summary>
public class ScamGuardResponse
{
    [JsonPropertyName("id")]
    public string Id { get; set; }

    [JsonPropertyName("thread_id")]
    public string ThreadId { get; set; }

    [JsonPropertyName("previous_response_id")]
    public string PreviousResponseId { get; set; }

    [JsonPropertyName("status")]
    public ResponseStatus Status { get; set; }

    [JsonPropertyName("error")]
    public ResponseError Error { get; set; }

    [JsonPropertyName("output")]
    public List<BaseOutputItem> Output { get; set; } = [];

    [JsonPropertyName("output_text")]
    public string OutputText { get; set; }
}

/// <summary>
/// One event of a streamed answer; which fields are set depends on its type.
/// </summary>
public class StreamingEvent
{
    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("sequence_number")]
    public int SequenceNumber { get; set; }

    [JsonPropertyName("response")]
    public ScamGuardResponse Response { get; set; }

    [JsonPropertyName("output_index")]
    public int? OutputIndex { get; set; }

    [JsonPropertyName("content_index")]
    public int? ContentIndex { get; set; }

    [JsonPropertyName("delta")]
    public string Delta { get; set; }

    [JsonPropertyName("item")]
    public JsonElement? Item { get; set; }

    [JsonPropertyName("error")]
    public ResponseError Error { get; set; }
}

/// <summary>
/// One message of a chat thread as the history keeps it.
/// </summary>
public class ChatMessage
{
    public string Id { get; set; }
    public string ThreadId { get; set; }
    public string ResponseId { get; set; }
    public Role Role { get; set; }
    public string Content { get; set; }
    public DateTime Timestamp { get; set; }
    public List<string> AttachedFiles { get; set; } = [];
    public List<BaseOutputItem> ResponseOutput { get; set; }
    public bool IsError { get; set; }
}

/// <summary>
/// One part of the summary of a reasoning item.
/// </summary>
public class Summary
{
    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("text")]
    public string Text { get; set; }
}

/// <summary>
/// The answer to a reported indicator.
/// </summary>
public class ReportResult
{
    [JsonPropertyName("status")]
    public ReportIndicatorStatus Status { get; set; }
}
