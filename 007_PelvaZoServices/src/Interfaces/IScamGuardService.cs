/*
 * Manages chat threads for the conversation feature: callers send prompts, start, switch, delete
 * or clear threads, and load saved threads with LoadChatThreadsFromDatabaseAsync. SendPromptAsync
 * returns a plain Task, so text, titles, tool runs, completion and errors arrive through the
 * events rather than as return values. Every event passes a leading string argument.
 * IsThreadStreaming takes a thread ID, which lets a caller check one thread while another is
 * current.
 */
using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.Services.Interfaces;

public interface IScamGuardService
{
    event Action<string> ResponseStarted;
    event Action<string, string> ResponseCompleted;
    event Action<string, string, string> ErrorOccurred;
    event Action<string, string> TextDelta;
    event Action<string, string> TitleGenerated;
    event Action<string, BaseToolOutput> ToolStarted;
    event Action<string, BaseToolOutput> ToolCompleted;

    Task SendPromptAsync(List<IInputContent> content);

    Task<bool> SendReportConfirmationAsync(ReportIndicatorToolOutput indicator);

    void CancelCurrentRequest();

    IReadOnlyList<ChatMessage> GetCurrentThreadChatHistory();

    IReadOnlyList<ChatThread> GetAllThreads();

    ChatThread GetCurrentThread();

    ChatThread GetThreadById(string threadId);

    Task LoadChatThreadsFromDatabaseAsync();

    bool IsThreadStreaming(string threadId);

    void SwitchToThread(string threadId);

    void DeleteThread(string threadId);

    void StartNewConversation();

    void ClearAllThreads();
    bool IsToolReported(string toolId);
}
