/*
 * Declares the remote calls behind the conversation feature: start a thread with content, continue
 * it, fetch a title and confirm a report. The three conversation calls take an onStreamingEvent
 * callback for streamed events alongside the final ScamGuardResponse, and every call takes a
 * CancellationToken.
 */
using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.Services.Interfaces;

public interface IScamGuardApi
{
    Task<ScamGuardResponse> StartNewConversationWithContentAsync(string threadId, List<IInputContent> content,
        Action<StreamingEvent> onStreamingEvent, CancellationToken cancellationToken);

    Task<ScamGuardResponse> ContinueConversationWithContentAsync(string threadId, string previousResponseId,
        List<IInputContent> content, Action<StreamingEvent> onStreamingEvent, CancellationToken cancellationToken);

    /// <summary>
    /// Unlike ContinueConversationWithContentAsync, this call takes no previousResponseId and
    /// carries the earlier turns as IConversationItem entries instead.
    /// </summary>
    Task<ScamGuardResponse> ContinueConversationWithHistoryAsync(string threadId, List<IConversationItem> conversationHistory,
        Action<StreamingEvent> onStreamingEvent, CancellationToken cancellationToken);

    Task<string> GetConversationTitleAsync(string responseId, string threadId, CancellationToken cancellationToken);

    Task<bool> SendReportConfirmationAsync(string indicatorType, string indicatorValue, string threadId,
        CancellationToken cancellationToken);
}
