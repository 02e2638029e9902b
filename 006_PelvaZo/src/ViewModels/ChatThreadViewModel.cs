using System;
using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.ViewModels;

/// <summary>
/// A row of the ScamGuard chat history. IsStreaming records whether an answer was still being
/// received for the thread when the row was built.
/// </summary>
public class ChatThreadViewModel
{
    public ChatThreadViewModel(ChatThread thread, bool isStreaming)
    {
        ThreadId = thread.ThreadId;
        Title = thread.Title;
        LastUpdated = thread.LastUpdated;
        IsStreaming = isStreaming;
    }

    public string ThreadId { get; }
    public string Title { get; }
    public DateTime LastUpdated { get; }
    public bool IsStreaming { get; }
}
