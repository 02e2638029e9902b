using System.Collections.Concurrent;
using PelvaZo.Core;
using PelvaZo.Data.Repositories;
using PelvaZo.Data.Services.ScamGuard;
using PelvaZo.Services;
using PelvaZo.Services.Dto.ScamGuard;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Data.Services;

/// <summary>
///     Provides ScamGuard service functionality for chat-based scam analysis
/// </summary>
public class ScamGuardService : IScamGuardService
{
    private const string UNKNOWN_ERROR_CODE = "unknown_error";
    private const string NETWORK_ERROR_CODE = "network_error";

    private readonly IScamGuardApi _scamGuardApi;
    private readonly IScamGuardRepository _scamGuardRepository;
    private readonly ILogger _logger;
    
    // Thread-specific storage
    private readonly ConcurrentDictionary<string, ChatThread> _chatThreads = new();
    // Action management per thread
    private readonly ConcurrentDictionary<string, ScamGuardRequestManager> _requestManagers = new();
    // Store all deleted thread ids during the time the ScamGuardService is alive
    private readonly ConcurrentBag<string> _deletedThreadIds = new();
    private readonly object _currentThreadLock = new();
    private string? _currentThreadId;
    private bool _threadsLoadedFromDatabase;

    /// <summary>
    ///     Initializes a new instance of the <see cref="ScamGuardService" /> class
    /// </summary>
    /// <param name="scamGuardApi">The ScamGuard API service</param>
    /// <param name="scamGuardRepository">The repository for persistence</param>
    /// <param name="loggerFactory">The logger factory</param>
    public ScamGuardService(IScamGuardApi scamGuardApi, IScamGuardRepository scamGuardRepository, ILoggerFactory loggerFactory)
    {
        _scamGuardApi = scamGuardApi;
        _scamGuardRepository = scamGuardRepository;
        _logger = loggerFactory.CreateLogger<ScamGuardService>();
    }

    /// <summary>
    ///     Occurs when a response starts streaming
    /// </summary>
    public event Action<string /* Thread Id*/>? ResponseStarted;

    /// <summary>
    ///     Occurs when a response is completed
    /// </summary>
    public event Action<string /* Thread Id*/, string>? ResponseCompleted;

    /// <summary>
    ///     Occurs when an error is received
    /// </summary>
    public event Action<string /* Thread Id*/, string /*error code*/, string /*error message*/>? ErrorOccurred;

    /// <summary>
    ///     Occurs when text delta is received during streaming
    /// </summary>
    public event Action<string /* Thread Id*/, string /* Text delta*/>? TextDelta;

    /// <summary>
    ///     Occurs when a thread title is generated
    /// </summary>
    public event Action<string /* Thread Id*/, string>? TitleGenerated;

    /// <summary>
    ///     Occurs when a tool execution starts
    /// </summary>
    public event Action<string /* Thread Id*/, BaseToolOutput>? ToolStarted;

    /// <summary>
    ///     Occurs when a tool execution completes
    /// </summary>
    public event Action<string /* Thread Id*/, BaseToolOutput>? ToolCompleted;

    /// <summary>
    ///     Sends a prompt with list of user content to the ScamGuard service
    /// </summary>
    /// <param name="content">The list of user content (text and/or images)</param>
    /// <returns>A task representing the asynchronous operation</returns>
    public async Task SendPromptAsync(List<IInputContent> content)
    {
        var currentThread = GetOrCreateCurrentThread();

        // Get or create request manager for this thread
        var requestManager = GetOrCreateRequestManager(currentThread.ThreadId);

        // Only one request per thread may run at a time; a second prompt sent while one is
        // streaming is dropped without a message or an event.
        if (requestManager.IsRequestInProgress) return;

        // Determine if this is a new conversation based on whether the thread has messages
        var isNewConversation = currentThread.Messages.Count == 0;

        var textContent = ExtractTextFromContent(content);
        var filePaths = ExtractFilePathsFromContent(content);

        // Add user message to chat history with attached file information
        AddChatMessageToHistoryForThread(currentThread, Role.User, textContent, filePaths);

        // PrepareNewRequest hands out the token that both the API call and the later title request
        // use.
        var cancellationToken = requestManager.PrepareNewRequest();

        try
        {
            // A continued conversation relies on LastResponseId, which is only set once a response
            // with output and a non-empty Id has been processed. A thread that has messages but
            // never got such a response passes null here.
            var responseTask = isNewConversation
                ? _scamGuardApi.StartNewConversationWithContentAsync(currentThread.ThreadId, content,
                    eventData => OnStreamingEvent(eventData, currentThread.ThreadId), cancellationToken)
                : _scamGuardApi.ContinueConversationWithContentAsync(currentThread.ThreadId,
                    currentThread.LastResponseId!, content,
                    eventData => OnStreamingEvent(eventData, currentThread.ThreadId), cancellationToken);

            // Store the task so it can be cancelled if needed
            requestManager.SetCurrentRequestTask(responseTask);

            var response = await responseTask;

            // Cancellation can also end the call normally with a partial response rather than by
            // throwing. This branch keeps whatever text or tool output arrived before the cancel.
            if (requestManager.RequestCancellationTokenSource?.Token.IsCancellationRequested == true)
            {
                _logger.Debug($"Request was cancelled for thread {currentThread.ThreadId}");
                // A thread deleted during streaming gets no partial message. Its id stays in
                // _deletedThreadIds, so nothing is added to it again.
                if (!IsThreadDeleted(currentThread))
                {
                    ProcessCancelledResponseForThread(response, currentThread);
                }
                return;
            }

            await ProcessResponseForThreadAsync(response, currentThread);
        }
        catch (OperationCanceledException)
        {
            // currentThread comes from GetOrCreateCurrentThread and is never null here, so these
            // checks always pass.
            if (currentThread != null)
            {
                _logger.Debug($"Request cancelled for thread {currentThread.ThreadId}");
                // The empty completion text lets listeners leave their streaming state even though
                // no response was processed.
                ResponseCompleted?.Invoke(currentThread.ThreadId, string.Empty);
            }
        }
        finally
        {
            // Ensure thread is saved to database after conversation completes (success or error)
            if (currentThread != null)
            {
                // The manager is disposed after every request but stays in _requestManagers. Later
                // calls to GetOrCreateRequestManager return this same instance for the thread.
                requestManager.Dispose();
                // The save runs for success, cancellation and errors alike.
                // SaveChatThreadToDatabase skips threads that were deleted while the request ran.
                SaveChatThreadToDatabase(currentThread);
            }
        }
    }

    /// <summary>
    ///     Cancels any ongoing streaming request
    /// </summary>
    public void CancelCurrentRequest()
    {
        // Cancel current thread's request
        var currentThread = GetCurrentThread();
        if (currentThread != null)
        {
            // Using GetOrCreate rather than TryGetValue means a manager is created for the current
            // thread even when nothing is running on it.
            var requestManager = GetOrCreateRequestManager(currentThread.ThreadId);
            if (requestManager.IsRequestInProgress)
            {
                _logger.Debug($"Cancelling request for thread {currentThread.ThreadId}");
                requestManager.CancelRequest();
            }
        }
    }

    /// <summary>
    ///     Gets the current thread's chat history
    /// </summary>
    /// <returns>Read-only list of chat messages for the current thread</returns>
    public IReadOnlyList<ChatMessage> GetCurrentThreadChatHistory()
    {
        var currentThread = GetCurrentThread();
        return currentThread?.Messages ?? [];
    }

    public void StartNewConversation()
    {
        lock (_currentThreadLock)
        {
            // A fresh thread is always created and made current, even if the present current
            // thread has no messages yet.
            var newThread = CreateNewThread();
            _chatThreads.TryAdd(newThread.ThreadId, newThread);
            _currentThreadId = newThread.ThreadId;
        }
    }

    public ChatThread? GetThreadById(string threadId)
    {
        if (string.IsNullOrEmpty(threadId))
        {
            return null;
        }

        return _chatThreads.TryGetValue(threadId, out var thread) ? thread : null;
    }

    public async Task LoadChatThreadsFromDatabaseAsync()
    {
        // Loading happens only once per service lifetime. Later calls do not pick up changes made
        // to the database by anything else.
        if (_threadsLoadedFromDatabase)
        {
            // Chat threads are already loaded
            return;
        }

        // The repository call is synchronous, so it runs on the thread pool to keep the caller
        // free.
        var loadedThreads = await Task.Run(() => _scamGuardRepository.GetAllChatThreads());

        foreach (var thread in loadedThreads.ToList())
        {
            // TryAdd keeps any thread already in memory under the same id, so threads created
            // before loading are not replaced by stored copies.
            _chatThreads.TryAdd(thread.ThreadId, thread);
        }

        _threadsLoadedFromDatabase = true;
    }

    /// <summary>
    ///     Gets all chat threads that have at least one message
    /// </summary>
    /// <returns>Read-only list of all chat threads with messages</returns>
    public IReadOnlyList<ChatThread> GetAllThreads()
    {
        // Until the database load has run, this returns an empty list even if threads exist in
        // memory.
        if (!_threadsLoadedFromDatabase)
        {
            return new List<ChatThread>().AsReadOnly();
        }

        // Threads with no messages are left out, so a new and still-empty conversation does not
        // appear in the list. The newest updates come first.
        return _chatThreads.Values
            .Where(t => t.Messages?.Any() == true)
            .OrderByDescending(t => t.LastUpdated)
            .ToList()
            .AsReadOnly();
    }

    /// <summary>
    ///     Gets the current thread
    /// </summary>
    /// <returns>Current ChatThread</returns>
    public ChatThread? GetCurrentThread()
    {
        lock (_currentThreadLock)
        {
            return !string.IsNullOrEmpty(_currentThreadId) && _chatThreads.TryGetValue(_currentThreadId, out var thread)
                ? thread
                : null;
        }
    }

    /// <summary>
    ///     Checks if streaming is in progress for a specific thread
    /// </summary>
    /// <param name="threadId">The thread ID to check</param>
    /// <returns>True if streaming is in progress for the specified thread</returns>
    public bool IsThreadStreaming(string? threadId)
    {
        if (string.IsNullOrEmpty(threadId))
        {
            return false;
        }

        // A thread with no manager, or one whose request has ended, counts as not streaming.
        return _requestManagers.TryGetValue(threadId, out var manager) && manager.IsRequestInProgress;
    }

    /// <summary>
    ///     Switches the active chat thread to the specified thread
    /// </summary>
    /// <param name="threadId">The thread ID to switch to</param>
    public void SwitchToThread(string? threadId)
    {
        if (string.IsNullOrEmpty(threadId))
        {
            return;
        }

        lock (_currentThreadLock)
        {
            // Only switch if the thread exists
            if (_chatThreads.ContainsKey(threadId))
            {
                _currentThreadId = threadId;
            }
        }
    }

    /// <summary>
    ///     Deletes a specific chat thread
    /// </summary>
    /// <param name="threadIdToDelete">The thread ID to delete</param>
    public void DeleteThread(string? threadIdToDelete)
    {
        if (string.IsNullOrEmpty(threadIdToDelete)) return;

        // The id is recorded before the removal check, so an id unknown to memory is still treated
        // as deleted. A request that is still finishing for it will not write it back to the
        // database.
        _deletedThreadIds.Add(threadIdToDelete);

        // When the thread is not in memory, the method returns here, and neither the database row
        // nor the request manager is touched.
        if (!_chatThreads.TryRemove(threadIdToDelete, out _)) return;
        // Remove and dispose request manager if exists
        if (_requestManagers.TryRemove(threadIdToDelete, out var requestManager))
        {
            if (requestManager.IsRequestInProgress)
            {
                _logger.Debug(
                    $"Cancelling ongoing streaming operation for thread {threadIdToDelete} before deletion.");
                requestManager.CancelRequest();
            }

            requestManager.Dispose();
        }

        // Remove from database
        _scamGuardRepository.DeleteChatThread(threadIdToDelete);

        // If we deleted the current thread, switch to a new one
        lock (_currentThreadLock)
        {
            if (_currentThreadId == threadIdToDelete)
            {
                // The new current thread is an arbitrary remaining key, or null when none remain.
                // Dictionary key order is not defined.
                _currentThreadId = _chatThreads.Keys.FirstOrDefault();
            }
        }
        // Don't start a new conversation implicitly - this will be done by whoever calls DeleteThread()
    }

    /// <summary>
    ///     Clears all chat threads and clears memory
    /// </summary>
    public void ClearAllThreads()
    {
        // Track all existing thread IDs as deleted
        foreach (var threadId in _chatThreads.Keys)
        {
            // Each id is marked deleted before the clear, so requests still running cannot save
            // their thread back after the database is wiped.
            _deletedThreadIds.Add(threadId);
        }

        // Cancel any ongoing operations and dispose request managers
        foreach (var manager in _requestManagers.Values)
        {
            if (manager.IsRequestInProgress)
            {
                _logger.Debug(
                    $"Cancelling ongoing streaming operation for thread {manager.ThreadId} before clearing all threads.");
                manager.CancelRequest();
            }

            manager.Dispose();
        }

        lock (_currentThreadLock)
        {
            // Both maps and the current id are cleared under the lock, so GetCurrentThread cannot
            // see a half-cleared state.
            _chatThreads.Clear();
            _requestManagers.Clear();
            _currentThreadId = null;
        }

        // Clear from database
        _scamGuardRepository.DeleteAllChatThreads();
    }

    /// <summary>
    ///     Sends a confirmation response for a tool that refers to a suspicious activity to be reported.
    /// </summary>
    /// <param name="indicator">The tool result data for the report indicator that requires confirmation.</param>
    /// <returns>True if the confirmation was sent successfully, otherwise false.</returns>
    public async Task<bool> SendReportConfirmationAsync(ReportIndicatorToolOutput indicator)
    {
        var currentThread = GetCurrentThread();
        // The indicator type is sent as the lower-case name of its enum value.
        var success = await _scamGuardApi.SendReportConfirmationAsync(
            indicator.IndicatorType.ToString().ToLower(),
            indicator.IndicatorValue,
            currentThread!.ThreadId,
            CancellationToken.None
        );

        if (success)
        {
            _logger.Debug($"Report confirmation sent for tool ID {indicator.Id}");
            MarkToolAsReported(indicator.Id);
            return true;
        }

        _logger.Warning($"Failed to send report confirmation for tool ID {indicator.Id}");
        // The error is added to whichever thread is current at this point, which may differ from
        // the one captured before the await if the user switched threads.
        AddErrorMessageToHistory(TranslationService.GetValue("ErrorSendingReportConfirmation"), GetCurrentThread());
        ErrorOccurred?.Invoke(currentThread!.ThreadId, UNKNOWN_ERROR_CODE,
            TranslationService.GetValue("ErrorSendingReportConfirmation"));
        return false;
    }

    /// <summary>
    ///     Checks if a specific tool has been reported.
    /// </summary>
    /// <param name="toolId">The unique identifier of the tool to check.</param>
    /// <returns>True if the tool has been reported on the current thread, otherwise false.</returns>
    public bool IsToolReported(string toolId)
    {
        var currentThread = GetCurrentThread();
        // Reported state is checked only against the current thread, so a tool reported in another
        // thread reads as not reported here.
        return currentThread?.ReportedToolIds?.Contains(toolId) ?? false;
    }

    /// <summary>
    ///     Gets or creates a request manager for the specified thread
    /// </summary>
    /// <param name="threadId">The thread ID</param>
    /// <returns>The request manager for the thread</returns>
    private ScamGuardRequestManager GetOrCreateRequestManager(string? threadId)
    {
        // The null-forgiving operator passes a null id straight through, and ConcurrentDictionary
        // throws ArgumentNullException for a null key.
        return _requestManagers.GetOrAdd(threadId!, id => new ScamGuardRequestManager(id));
    }

    /// <summary>
    ///     Checks if a thread has been deleted during the time the ScamGuardService is alive or if it's null.
    /// </summary>
    /// <param name="chatThread">The ChatThread object to be checked for null or whether it was deleted.</param>
    /// <returns>True if the thread has been deleted, otherwise false.</returns>
    private bool IsThreadDeleted(ChatThread? chatThread)
    {
        // The bag keeps growing for the life of the service. Contains does a linear scan, so the
        // cost grows with every deletion.
        return chatThread == null ||  _deletedThreadIds.Contains(chatThread.ThreadId);
    }

    /// <summary>
    ///     Saves the thread if it has not been deleted.
    /// </summary>
    private void SaveChatThreadToDatabase(ChatThread? chatThread)
    {
        if (IsThreadDeleted(chatThread))
        {
            return;
        }

        // IsThreadDeleted has already excluded null, so chatThread is non-null here.
        _scamGuardRepository.SaveChatThread(chatThread);
    }

    /// <summary>
    ///     Adds an error message to the thread's chat history
    /// </summary>
    /// <param name="errorMessage">The error message to add</param>
    /// <param name="targetThread">The target thread</param>
    private void AddErrorMessageToHistory(string errorMessage, ChatThread? targetThread)
    {
        if (IsThreadDeleted(targetThread))
        {
            return;
        }

        var errorHistoryMessage = new ChatMessage
        {
            Role = Role.Assistant,
            Content = errorMessage,
            Timestamp = DateTime.UtcNow,
            Id = Guid.NewGuid().ToString(),
            ThreadId = targetThread!.ThreadId,
            AttachedFiles = [],
            IsError = true
        };

        // Error messages are flagged IsError so GetChatHistoryForApi can leave them out when
        // history is resent.
        targetThread.Messages.Add(errorHistoryMessage);
        targetThread.LastUpdated = DateTime.UtcNow;
        SaveChatThreadToDatabase(targetThread);
    }

    /// <summary>
    ///     Processes the API response for a specific thread
    /// </summary>
    /// <param name="response">The API response</param>
    /// <param name="thread">The target thread</param>
    private async Task ProcessResponseForThreadAsync(ScamGuardResponse response, ChatThread thread)
    {
        if (IsThreadDeleted(thread))
        {
            return;
        }

        // A null response is shown to the user as a network error.
        if (response == null)
        {
            _logger.Warning("ScamGuard API returned null response");
            const string networkError = "SGError.network_error";
            var localizedNetworkError = TranslationService.GetValue(networkError);
            AddErrorMessageToHistory(localizedNetworkError, thread);
            ErrorOccurred?.Invoke(thread.ThreadId, NETWORK_ERROR_CODE, localizedNetworkError);
            return;
        }

        // A failed status with no Error object falls through to the output branches, as does any
        // other status.
        if (response.Status == ResponseStatus.Failed && response.Error != null)
        {
            await HandleApiErrorAsync(response.Error, thread);
        }
        else if (response.Output?.Count > 0)
        {
            // Process all output items with thread context
            ProcessFinalResponseForThread(response, thread);

            // Save response ID and update LastUpdated timestamp
            if (!string.IsNullOrEmpty(response.Id))
            {
                thread.LastResponseId = response.Id;
                thread.LastUpdated = DateTime.UtcNow; // Ensure timestamp is updated when messages are added
            }

            // Generate title asynchronously if not already set
            if (string.IsNullOrEmpty(thread.Title) && !string.IsNullOrEmpty(response.Id))
            {
                var requestManager = GetOrCreateRequestManager(thread.ThreadId);

                // This uses the same token as the prompt request, so cancelling during title
                // generation cancels this call as well. The resulting OperationCanceledException
                // is caught in SendPromptAsync.
                var sessionTitle = await _scamGuardApi.GetConversationTitleAsync(
                    response.Id,
                    thread.ThreadId,
                    requestManager.RequestCancellationTokenSource!.Token);

                if (!string.IsNullOrEmpty(sessionTitle))
                {
                    thread.Title = sessionTitle;
                    SaveChatThreadToDatabase(thread);
                    TitleGenerated?.Invoke(thread.ThreadId, sessionTitle);
                }
                else
                {
                    _logger.Warning($"Failed to generate title for thread {thread.ThreadId}");
                }
            }
        }
        else
        {
            _logger.Warning("ScamGuard API returned successful response but with no output");
            // An empty completion still ends the UI's streaming state even though nothing is added
            // to history.
            ResponseCompleted?.Invoke(thread.ThreadId, string.Empty);
        }
    }

    /// <summary>
    ///     Processes a cancelled response for a specific thread
    /// </summary>
    /// <param name="response">The partial response received before cancellation</param>
    /// <param name="currentThread">The current thread</param>
    private void ProcessCancelledResponseForThread(ScamGuardResponse? response, ChatThread currentThread)
    {
        // When streaming is cancelled, we may have accumulated text in response.OutputText.
        var assistantText = ExtractAssistantTextFromResponse(response);
        // Tool outputs alone are enough to keep a cancelled response, even when no text had
        // arrived.
        var hasValidResponse = response != null &&
                               response.Output?.Any(o => o is BaseToolOutput) == true;

        if (!string.IsNullOrEmpty(assistantText) || hasValidResponse)
        {
            // Add the message to history if we have any text OR if we have tool outputs
            if (response?.Output?.Count > 0)
            {
                // Use the full response structure if available (includes tool outputs)
                AddChatMessageToHistoryForThread(currentThread, Role.Assistant, response, assistantText);
            }
            else if (!string.IsNullOrEmpty(assistantText))
            {
                // Use just the text if no response structure
                AddChatMessageToHistoryForThread(currentThread, Role.Assistant, assistantText);
            }
        }

        // Notify that streaming has completed
        ResponseCompleted?.Invoke(currentThread.ThreadId, assistantText ?? string.Empty);

        // Note: We don't update the thread title here since this is a partial/incomplete response
        // The title will be generated later when a complete response is received
    }

    private async Task HandleApiErrorAsync(ResponseError error, ChatThread thread)
    {
        // The classifier decides between resending the whole history and showing the error. Any
        // action not handled below is treated as ShowError.
        var errorInfo = ScamGuardErrorClassifier.AnalyzeApiError(error);
        _logger.Warning(
            $"ScamGuard API error: {error.Code} - {error.Message}. Recommended action: {errorInfo.RecommendedAction}");

        switch (errorInfo.RecommendedAction)
        {
            case ScamGuardErrorAction.ResendFullHistory:
                // The resend runs a second request on the same manager and feeds its result back
                // into ProcessResponseForThreadAsync. If the retry also asks for a resend, this
                // repeats with no limit.
                await HandleResendingFullHistoryAsync(thread);
                break;

            case ScamGuardErrorAction.ShowError:
            default:
                AddErrorMessageToHistory(errorInfo.UserFriendlyMessage, thread);
                ErrorOccurred?.Invoke(thread.ThreadId, errorInfo.Code ?? UNKNOWN_ERROR_CODE, errorInfo.UserFriendlyMessage);
                break;
        }
    }

    private async Task HandleResendingFullHistoryAsync(ChatThread? targetThread)
    {
        if (targetThread != null)
        {
            _logger.Info(
                "Response not found - resending full conversation history");

            // The history is built from what is stored locally, because the server no longer holds
            // the previous response.
            var fullHistory = GetChatHistoryForApi(targetThread);

            var requestManager = GetOrCreateRequestManager(targetThread.ThreadId);

            // PrepareNewRequest replaces the token of the request still being processed, so
            // CancelCurrentRequest now affects this resend.
            var cancellationToken = requestManager.PrepareNewRequest();

            // Use the full history endpoint
            var responseTask = _scamGuardApi.ContinueConversationWithHistoryAsync(targetThread.ThreadId, fullHistory,
                eventData => OnStreamingEvent(eventData, targetThread.ThreadId), cancellationToken);

            requestManager.SetCurrentRequestTask(responseTask);

            // If this resend is cancelled, its result goes through normal processing instead of
            // the cancelled-response path, and it is not checked for cancellation first.
            var response = await responseTask;

            await ProcessResponseForThreadAsync(response, targetThread);
        }
    }

    /// <summary>
    ///     Creates a new thread
    /// </summary>
    /// <returns>A new ChatThread</returns>
    private ChatThread CreateNewThread()
    {
        var thread = new ChatThread
        {
            ThreadId = Guid.NewGuid().ToString(),
            CreatedAt = DateTime.UtcNow,
            LastUpdated = DateTime.UtcNow
        };
        _logger.Debug($"Created new thread with ThreadId: {thread.ThreadId}");
        return thread;
    }

    /// <summary>
    ///     Gets the current thread or creates a new one if none exists
    /// </summary>
    /// <returns>The current ChatThread</returns>
    private ChatThread GetOrCreateCurrentThread()
    {
        // First, try to get existing thread (thread-safe check)
        var existingThread = GetCurrentThread();
        // A current id whose thread is gone, for example after deletion, is treated the same as
        // having no current thread.
        if (existingThread != null)
        {
            return existingThread;
        }

        // Thread doesn't exist, create a new one atomically
        lock (_currentThreadLock)
        {
            var newThread = CreateNewThread();
            _chatThreads.TryAdd(newThread.ThreadId, newThread);
            _currentThreadId = newThread.ThreadId;
            return newThread;
        }
    }

    /// <summary>
    ///     Processes the final complete response object that contains all outputs in one event.
    /// </summary>
    /// <param name="response">The API response containing all outputs</param>
    /// <param name="targetThread">The target thread to add messages to</param>
    private void ProcessFinalResponseForThread(ScamGuardResponse response, ChatThread targetThread)
    {
        string? assistantText = null;
        string? messageId = null;

        // Process ALL outputs from the final response and invoke events for tool outputs
        foreach (var output in response.Output)
        {
            switch (output)
            {
                case OutputMessageItem messageItem:
                    // Extract text from the message item
                    assistantText = ExtractTextFromOutputMessageItem(messageItem);
                    messageId = messageItem.Id;
                    break;

                case ScanURLToolOutput urlOutput:
                    // Invoke tool completed event for URL scan results
                    _logger.Debug($"Final URL scan result: {urlOutput.Url} - {urlOutput.Result?.Verdict}");
                    ToolCompleted?.Invoke(targetThread.ThreadId, urlOutput);
                    break;

                case ScanPhoneToolOutput phoneOutput:
                    // Invoke tool completed event for Phone scan results
                    _logger.Debug($"Final phone scan result: {phoneOutput.Phone} - {phoneOutput.Result?.Verdict}");
                    ToolCompleted?.Invoke(targetThread.ThreadId, phoneOutput);
                    break;

                case ScanEmailToolOutput emailOutput:
                    // Invoke tool completed event for Email scan results
                    _logger.Debug($"Final email scan result: {emailOutput.Email} - {emailOutput.Result?.Verdict}");
                    ToolCompleted?.Invoke(targetThread.ThreadId, emailOutput);
                    break;

                case ReportIndicatorToolOutput reportOutput:
                    // Invoke tool completed event for Report Indicator results
                    _logger.Debug(
                        $"Final report result: {reportOutput.IndicatorValue} - {reportOutput.Result?.Status}");
                    ToolCompleted?.Invoke(targetThread.ThreadId, reportOutput);
                    break;

                case ReasoningOutputItem reasoningOutput:
                    // Handle reasoning outputs if needed - for now just log them
                    _logger.Debug(
                        $"Reasoning output received with {reasoningOutput.Summary?.Count} summary items");
                    break;

                // Unknown output types are logged but still kept in the stored ResponseOutput
                // below.
                default:
                    // Log unknown output types for debugging
                    _logger.Info($"Unknown output item type: {output.GetType().Name}");
                    break;
            }
        }

        // Add chat message to history with full response structure
        AddChatMessageToHistoryForThread(targetThread, Role.Assistant, response, assistantText, messageId);

        // Notify that streaming has completed
        ResponseCompleted?.Invoke(targetThread.ThreadId, assistantText);
    }

    /// <summary>
    ///     Adds a chat message to the history for a specific thread
    /// </summary>
    /// <param name="thread">The target thread</param>
    /// <param name="role">The role of the message sender</param>
    /// <param name="content">The content of the message</param>
    /// <param name="attachedFiles">The file attached to the message</param>
    /// <param name="id">Optional message ID for Assistant messages from API responses</param>
    private void AddChatMessageToHistoryForThread(ChatThread thread, Role role, string content,
        string[]? attachedFiles = null, string? id = null)
    {
        // This overload is used for user messages and plain-text assistant messages. It never sets
        // ResponseId, so assistant messages added through it are skipped when history is resent.
        if (IsThreadDeleted(thread))
        {
            return;
        }

        var message = new ChatMessage()
        {
            Role = role,
            Content = content,
            Timestamp = DateTime.UtcNow,
            Id = id,
            AttachedFiles = attachedFiles?.ToList() ?? [] // Add the attached file to the message or an empty list
        };

        thread.Messages.Add(message);
        thread.LastUpdated = DateTime.UtcNow;
        SaveChatThreadToDatabase(thread);
    }

    /// <summary>
    ///     Adds a chat message to the history for a specific thread, using the full API response structure
    /// </summary>
    /// <param name="thread">The target thread</param>
    /// <param name="role">The role of the message sender</param>
    /// <param name="response">The full API response containing output items</param>
    /// <param name="displayText">The display text for the message</param>
    /// <param name="messageId">Optional message ID from API responses</param>
    private void AddChatMessageToHistoryForThread(ChatThread thread, Role role, ScamGuardResponse? response,
        string? displayText = null, string? messageId = null)
    {
        if (IsThreadDeleted(thread))
        {
            return;
        }

        var message = new ChatMessage()
        {
            Role = role,
            Content = displayText,
            ResponseOutput = role == Role.Assistant ? response?.Output : null,
            Timestamp = DateTime.UtcNow,
            Id = messageId,
            ResponseId = response?.Id,
            ThreadId = response?.ThreadId,
            AttachedFiles = [] // Assistant responses don't have attached files
        };

        thread.Messages.Add(message);
        thread.LastUpdated = DateTime.UtcNow;

        SaveChatThreadToDatabase(thread);
    }

    /// <summary>
    ///     Converts chat thread history to conversation format for ScamGuard API.
    ///     For input messages, reprocesses saved file paths to generate FileContent for each file
    ///     (up to the API limit) to maintain context awareness across conversation turns.
    /// </summary>
    /// <param name="thread">The chat thread to convert</param>
    /// <returns>List of conversation items</returns>
    private List<IConversationItem> GetChatHistoryForApi(ChatThread thread)
    {
        var conversationHistory = new List<IConversationItem>();

        // The null check comes before the loop, yet thread.ThreadId is still used in the final log
        // line; a null thread would throw there.
        if (thread?.Messages == null) return conversationHistory;

        foreach (var message in thread.Messages)
        {
            // Skip error messages - they're not part of the conversation context
            if (message.IsError)
            {
                continue;
            }

            if (message.Role == Role.User)
            {
                var userContent = new List<IInputContent>();

                // Add text content if present
                if (!string.IsNullOrEmpty(message.Content))
                {
                    userContent.Add(new InputTextContent { Text = message.Content });
                }

                // Reprocess files if attachments are present
                if (message.AttachedFiles?.Count > 0)
                {
                    // Files that have been moved or deleted, or that are no longer valid, are
                    // dropped. A message whose files all fail still goes out with its text only.
                    var filePathsProcessed =
                        ScamGuardFileAttachmentProcessor.ReprocessFilesIfValid(message.AttachedFiles.ToArray());

                    if (filePathsProcessed.Count > 0)
                    {
                        var processedContent = filePathsProcessed.Select(r => r.ContentItem).ToList();
                        userContent.AddRange(processedContent);
                        _logger.Debug(
                            $"Reprocessed {processedContent.Count} files for conversation history in thread {thread.ThreadId}");
                    }
                    else
                    {
                        _logger.Warning(
                            $"No files could be reprocessed for conversation history in thread {thread.ThreadId}");
                    }
                }

                // A user message with neither text nor usable files is still sent, with empty
                // content.
                conversationHistory.Add(new InputMessageItem
                {
                    Role = message.Role,
                    Content = userContent.Cast<object>().ToList()
                });
            }
            else if (message.Role == Role.Assistant)
            {
                // Skip assistant messages without ResponseId (incomplete responses) to avoid API errors
                if (string.IsNullOrEmpty(message.ResponseId))
                {
                    _logger.Debug(
                        $"Skipping assistant message without ResponseId in conversation history for thread {thread.ThreadId}");
                    continue;
                }

                // If we have the original response structure, use those output items
                if (message.ResponseOutput != null)
                {
                    foreach (var outputItem in message.ResponseOutput)
                    {
                        conversationHistory.Add(outputItem);
                    }
                }
                else
                {
                    // Otherwise, recreate from the stored content
                    conversationHistory.Add(new OutputMessageItem
                    {
                        Id = message.Id,
                        Role = message.Role,
                        Content = new List<OutputTextContent>
                        {
                            new() { Text = message.Content ?? "" }
                        }
                    });
                }
            }
        }

        _logger.Debug(
            $"Built conversation history with {conversationHistory.Count} items for thread {thread.ThreadId}");
        return conversationHistory;
    }

    /// <summary>
    ///     Handles real-time streaming events and raises appropriate events
    /// </summary>
    /// <param name="eventData">The streaming event data</param>
    /// <param name="threadId">The thread ID</param>
    private void OnStreamingEvent(StreamingEvent? eventData, string threadId)
    {
        // A null event is ignored without being logged.
        if (eventData == null) return;

        try
        {
            switch (eventData.Type)
            {
                case "response.created":
                    _logger.Debug($"*** StreamingEvent: Response created for thread {threadId} ***");
                    ResponseStarted?.Invoke(threadId);
                    break;

                case "response.content_part.added":
                    _logger.Debug("*** StreamingEvent: Content part added - text starting ***");
                    // No external event needed - just internal tracking
                    break;

                case "response.text.delta":
                    // Empty deltas are filtered out so listeners only see real text.
                    if (!string.IsNullOrEmpty(eventData.Delta))
                    {
                        _logger.Debug(
                            $"*** StreamingEvent: FIRING EVENT - TextDelta: '{eventData.Delta}' for thread {threadId} ***");
                        TextDelta?.Invoke(threadId, eventData.Delta);
                    }

                    break;

                case "response.text.done":
                    _logger.Debug("*** StreamingEvent: Text done ***");
                    // Text accumulation complete for this output item
                    // No external event needed - just internal tracking
                    break;

                case "response.content_part.done":
                    _logger.Debug("*** StreamingEvent: Content part done - text done ***");
                    // Content part is complete
                    // No external event needed - just internal tracking
                    break;
                case "response.output_item.added":
                    _logger.Debug("*** StreamingEvent: Output item added ***");
                    // No external event needed - just internal tracking
                    break;
                case "response.output_item.done":
                    _logger.Debug("*** StreamingEvent: Output item done ***");
                    // No external event needed - just internal tracking
                    break;

                // Tool in progress events
                case "response.scan_phone_tool.in_progress":
                    _logger.Debug("*** StreamingEvent: Phone scan tool in progress ***");
                    ProcessToolInProgress(eventData, threadId);
                    break;
                case "response.scan_email_tool.in_progress":
                    _logger.Debug("*** StreamingEvent: Email scan tool in progress ***");
                    ProcessToolInProgress(eventData, threadId);
                    break;
                case "response.scan_url_tool.in_progress":
                    _logger.Debug("*** StreamingEvent: URL scan tool in progress ***");
                    ProcessToolInProgress(eventData, threadId);
                    break;
                case "response.report_indicator_tool.in_progress":
                    _logger.Debug("*** StreamingEvent: Report indicator tool in progress ***");
                    ProcessToolInProgress(eventData, threadId);
                    break;

                // Tool completed events
                case "response.scan_phone_tool.completed":
                    _logger.Debug("*** StreamingEvent: Phone scan tool completed ***");
                    ProcessToolCompleted(eventData, threadId);
                    break;
                case "response.scan_email_tool.completed":
                    _logger.Debug("*** StreamingEvent: Email scan tool completed ***");
                    ProcessToolCompleted(eventData, threadId);
                    break;
                case "response.scan_url_tool.completed":
                    _logger.Debug("*** StreamingEvent: URL scan tool completed ***");
                    ProcessToolCompleted(eventData, threadId);
                    break;
                case "response.report_indicator_tool.completed":
                    _logger.Debug("*** StreamingEvent: Report indicator tool completed ***");
                    ProcessToolCompleted(eventData, threadId);
                    break;

                case "response.completed":
                    _logger.Debug($"*** StreamingEvent: Completed for thread {threadId} ***");
                    // Don't call ResponseCompleted here - wait for post-processing to complete
                    break;

                case "response.failed":
                    _logger.Debug(
                        $"*** StreamingEvent: Response failed for thread {threadId} -- {eventData.Response?.Error?.Message ?? eventData.Error?.Message} ***");

                    // This may be null if the thread was deleted; AddErrorMessageToHistory then
                    // does nothing, but ErrorOccurred still fires.
                    var failedThread = GetThreadById(threadId);
                    // Handle the failed response during streaming
                    if (eventData.Error != null)
                    {
                        var errorInfo = ScamGuardErrorClassifier.AnalyzeApiError(eventData.Error);
                        AddErrorMessageToHistory(errorInfo.UserFriendlyMessage, failedThread);
                        ErrorOccurred?.Invoke(threadId, errorInfo.Code ?? UNKNOWN_ERROR_CODE, errorInfo.UserFriendlyMessage);
                    }
                    else if (eventData.Response?.Error != null)
                    {
                        var errorInfo = ScamGuardErrorClassifier.AnalyzeApiError(eventData.Response.Error);
                        AddErrorMessageToHistory(errorInfo.UserFriendlyMessage, failedThread);
                        ErrorOccurred?.Invoke(threadId, errorInfo.Code ?? UNKNOWN_ERROR_CODE, errorInfo.UserFriendlyMessage);
                    }
                    else
                    {
                        // Fallback for unknown errors
                        var fallbackMessage = TranslationService.GetValue("SGError.unknown_error");
                        AddErrorMessageToHistory(fallbackMessage, failedThread);
                        ErrorOccurred?.Invoke(threadId, UNKNOWN_ERROR_CODE, fallbackMessage);
                    }

                    break;

                default:
                    _logger.Warning($"*** StreamingEvent: Unknown event: {eventData.Type} ***");
                    break;
            }
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "Error processing streaming event");

            var errorThread = GetThreadById(threadId);
            if (errorThread == null)
            {
                _logger.Warning($"Cannot add error message - thread {threadId} not found (possibly deleted).");
                return;
            }

            var errorMessage = TranslationService.GetValue("SGError.unknown_error");
            AddErrorMessageToHistory(errorMessage, errorThread);
            ErrorOccurred?.Invoke(threadId, UNKNOWN_ERROR_CODE, errorMessage);
        }
    }

    /// <summary>
    ///     Marks a tool as reported on the current thread.
    /// </summary>
    /// <param name="toolId">The unique identifier of the tool to mark as reported.</param>
    private void MarkToolAsReported(string? toolId)
    {
        // The tool id is added to whichever thread is current now, not the thread whose response
        // held the tool.
        var writableThread = GetCurrentThread();
        if (writableThread != null && !string.IsNullOrEmpty(toolId))
        {
            writableThread.ReportedToolIds.Add(toolId);
            SaveChatThreadToDatabase(writableThread);
        }
    }

    /// <summary>
    ///     Extracts text content from a list of user content items
    /// </summary>
    /// <param name="content">The list of user content</param>
    /// <returns>Combined text content from all text items</returns>
    private string ExtractTextFromContent(List<IInputContent> content)
    {
        var textContent = content.OfType<InputTextContent>().Select(t => t.Text);
        // Text parts are joined with single spaces. For example, "a" and "b" become "a b". With no
        // text parts the result is an empty string.
        return string.Join(" ", textContent);
    }

    /// <summary>
    ///     Extracts file paths from content items that have original file paths stored
    /// </summary>
    /// <param name="content">The list of user content</param>
    /// <returns>Array of file paths from content items that have them</returns>
    private string[] ExtractFilePathsFromContent(List<IInputContent> content)
    {
        // Only items that carry an original file path are kept. Content added without a path
        // cannot be restored when history is resent.
        var paths = content.OfType<InputImageContent>()
            .Where(image => !string.IsNullOrEmpty(image.OriginalFilePath))
            .Select(image => image.OriginalFilePath!);

        var filePaths = content.OfType<InputFileContent>()
            .Where(file => !string.IsNullOrEmpty(file.OriginalFilePath))
            .Select(file => file.OriginalFilePath!);

        // Image paths come before file paths, whatever order the items had in the input.
        return paths.Concat(filePaths).ToArray();
    }

    /// <summary>
    ///     Extracts assistant text from a response, preferring the structured OutputItems when available
    /// </summary>
    /// <param name="response">The API response</param>
    /// <returns>The assistant's text response, or null if none found</returns>
    private string? ExtractAssistantTextFromResponse(ScamGuardResponse? response)
    {
        // First try to extract from output items (preferred method)
        if (response?.Output?.Count > 0)
        {
            // Only the first message item with non-empty text is used.
            // ProcessFinalResponseForThread instead keeps the last one.
            foreach (var outputItem in response.Output)
            {
                if (outputItem is OutputMessageItem messageItem)
                {
                    var text = ExtractTextFromOutputMessageItem(messageItem);
                    if (!string.IsNullOrEmpty(text))
                    {
                        return text;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    ///     Extracts text content from an output message item using the new structure
    /// </summary>
    /// <param name="messageItem">The output message item</param>
    /// <returns>The extracted text content</returns>
    private string? ExtractTextFromOutputMessageItem(OutputMessageItem messageItem)
    {
        if (messageItem?.Content?.Count > 0)
        {
            if (messageItem.Content.Count > 1)
            {
                // Several parts are joined with no separator. For example, "Hel" and "lo" become
                // "Hello".
                return string.Join("", messageItem.Content.Select(c => c.Text));
            }
            return messageItem.Content[0].Text;
        }

        return null;
    }

    private void ProcessToolInProgress(StreamingEvent eventData, string threadId)
    {
        if (eventData.Response?.Output != null && eventData.Response.Output.Count > 0)
            foreach (var output in eventData.Response.Output)
                if (output is BaseToolOutput toolOutput)
                {
                    _logger.Debug(
                        $"*** Tool in progress: {toolOutput.Type} - Status: {toolOutput.Status} ***");

                    // Only the InProgress status fires ToolStarted. Other statuses in an
                    // in_progress event are logged and ignored.
                    if (toolOutput.Status == ScanProgress.InProgress)
                    {
                        _logger.Debug(
                            $"*** Tool started (from in_progress): {toolOutput.Type} (ID: {toolOutput.Id}) ***");
                        ToolStarted?.Invoke(threadId, toolOutput);
                    }
                }
    }

    private void ProcessToolCompleted(StreamingEvent eventData, string threadId)
    {
        if (eventData.Response?.Output != null && eventData.Response.Output.Count > 0)
        {
            // Handle different tool output types from the Output list
            switch (eventData.Response.Output[0])
            {
                case ScanURLToolOutput urlOutput when urlOutput.Status == ScanProgress.Completed:
                    _logger.Debug(
                        $"*** URL scan completed: {urlOutput.Url} - {urlOutput.Result?.Verdict} - {urlOutput.Result?.Description} ***");
                    ToolCompleted?.Invoke(threadId, urlOutput);
                    break;

                case ScanPhoneToolOutput phoneOutput when phoneOutput.Status == ScanProgress.Completed:
                    _logger.Debug(
                        $"*** Phone scan completed: {phoneOutput.Phone} - {phoneOutput.Result?.Verdict} ***");
                    ToolCompleted?.Invoke(threadId, phoneOutput);
                    break;

                case ScanEmailToolOutput emailOutput when emailOutput.Status == ScanProgress.Completed:
                    _logger.Debug(
                        $"*** Email scan completed: {emailOutput.Email} - {emailOutput.Result?.Verdict} - {emailOutput.Result?.Description} ***");
                    ToolCompleted?.Invoke(threadId, emailOutput);
                    break;

                case ReportIndicatorToolOutput reportOutput when reportOutput.Status == ScanProgress.Completed:
                    _logger.Debug(
                        $"*** Report indicator completed: {reportOutput.IndicatorValue} - {reportOutput.Result?.Status} ***");
                    ToolCompleted?.Invoke(threadId, reportOutput);
                    break;

                // A typed tool whose status is not Completed also reaches this case, so
                // ToolCompleted fires for it anyway.
                case BaseToolOutput toolOutput:
                    // Handle generic base tool output
                    _logger.Debug($"*** Generic tool completed: {toolOutput.Type} ***");
                    ToolCompleted?.Invoke(threadId, toolOutput);
                    break;
            }
        }
    }
}
