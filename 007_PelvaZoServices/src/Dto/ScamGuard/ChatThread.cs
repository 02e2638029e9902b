namespace PelvaZo.Services.Dto.ScamGuard;

/// <summary>
/// Represents a chat thread with its metadata.
/// </summary>
/// <remarks>
/// The LastResponseId field is used to fetch the latest system's response from Responses API.
/// The ThreadId is the unique identifier for the thread itself and is used to associate the thread with a specific
/// user.
/// </remarks>
public class ChatThread
{
    /// <summary>
    /// ThreadId, LastResponseId and Title have no defaults and stay null until set, unlike Messages
    /// and ReportedToolIds, which start empty.
    /// </summary>
    public string ThreadId { get; set; }

    public string LastResponseId { get; set; }

    public string Title { get; set; }

    /// <summary>
    /// An unset date reads as DateTime.MinValue.
    /// </summary>
    public DateTime CreatedAt { get; set; }

    public DateTime LastUpdated { get; set; }

    /// <summary>
    /// Gets or sets the list of messages associated with this chat thread.
    /// </summary>
    public List<ChatMessage> Messages { get; set; } = [];

    /// <summary>
    /// Gets or sets the set of tool call IDs that have been reported as suspicious (i.e. Scam Guard finds at least one
    /// indicator with Suspicious or Malicious verdict).
    /// </summary>
    public HashSet<string> ReportedToolIds { get; set; } = [];
}
