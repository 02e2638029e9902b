using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.Data.Services.ScamGuard;

/// <summary>
/// Represents a ScamGuard request manager that encapsulates cancellation logic for a specific thread.
/// </summary>
public class ScamGuardRequestManager
{
    public ScamGuardRequestManager(string threadId)
    {
        ThreadId = threadId ?? throw new ArgumentNullException(nameof(threadId));
    }
    /// <summary>
    /// Gets the thread ID associated with this request manager.
    /// </summary>
    public string ThreadId { get; }
    /// <summary>
    /// Gets the current request task, if any.
    /// </summary>
    public Task<ScamGuardResponse> CurrentRequestTask { get; private set; }
    /// <summary>
    /// Gets the cancellation token source for the current request.
    /// </summary>
    public CancellationTokenSource RequestCancellationTokenSource { get; private set; }
    /// <summary>
    /// Gets a value indicating whether a request is currently in progress.
    /// </summary>
    public bool IsRequestInProgress => CurrentRequestTask != null && !CurrentRequestTask.IsCompleted;
    /// <summary>
    /// Prepares a new cancellation token for a new request, disposing any existing one.
    /// </summary>
    /// <returns>A new cancellation token.</returns>
    public CancellationToken PrepareNewRequest()
    {
        CancelRequest();
        Dispose();
        RequestCancellationTokenSource = new CancellationTokenSource();
        return RequestCancellationTokenSource.Token;
    }
    /// <summary>
    /// Sets the current request task.
    /// </summary>
    /// <param name="requestTask">The request task to set.</param>
    public void SetCurrentRequestTask(Task<ScamGuardResponse> requestTask)
    {
        CurrentRequestTask = requestTask;
    }
    /// <summary>
    /// Cancels the current request if one is in progress.
    /// </summary>
    public void CancelRequest()
    {
        RequestCancellationTokenSource?.Cancel();
    }
    /// <summary>
    /// Disposes of resources and cancels any ongoing request.
    /// </summary>
    public void Dispose()
    {
        RequestCancellationTokenSource?.Dispose();
        RequestCancellationTokenSource = null;
        CurrentRequestTask = null;
    }
}
