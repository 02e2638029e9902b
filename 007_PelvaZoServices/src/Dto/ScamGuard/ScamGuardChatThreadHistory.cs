namespace PelvaZo.Services.Dto.ScamGuard;

/// <summary>
/// One stored ScamGuard chat thread: its id and the whole thread as JSON.
/// </summary>
public class ScamGuardChatThreadHistory
{
    public string ThreadId { get; set; }
    public string ChatThreadJson { get; set; }
}
