namespace PelvaZo.Data.Services.ScamGuard;

/// <summary>
/// One event of a server-sent-events stream, as read line by line until the blank line that
/// ends it: its "event", "data", "id" and "retry" fields.
/// </summary>
public class ServerSentEvent
{
    public string? EventType { get; set; }
    public string? Data { get; set; }
    public int? Id { get; set; }
    public int? Retry { get; set; }
}
