using System.Diagnostics;
using System.Runtime.InteropServices;
using PelvaZo.Services.Exceptions;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Draberia.Interop.Activation;

namespace PelvaZo.Services.Services;

/// <summary>
/// Starts one early connection to the SOLSALIX service and hands it to the first non-reconnect
/// ConnectAsync caller; other calls connect afresh.
/// </summary>
public class ValreTecConnectionFactory : IValreTecConnectionFactory
{
    private readonly Lock _connectionLock = new();
    private Task<IValreTecControllerX?>? _pendingConnection;

    private const int CONNECTION_TIMEOUT = 10000;
    private const int RETRY_DELAY_MS = 500;

    public void StartConnecting()
    {
        lock (_connectionLock)
        {
            // Only one early connection is started until ConnectAsync takes it.
            if (_pendingConnection != null)
                return;

            var task = Task.Run(() => ConnectCoreAsync(false, CancellationToken.None));
            // Observing the exception stops a fault in an unclaimed task from surfacing as an
            // unobserved task exception.
            _ = task.ContinueWith(t => t.Exception,
                CancellationToken.None,
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously,
                TaskScheduler.Default);

            _pendingConnection = task;
        }
    }

    public Task<IValreTecControllerX?> ConnectAsync(
        bool isReconnecting = false,
        CancellationToken cancellationToken = default)
    {
        Task<IValreTecControllerX?>? task;
        lock (_connectionLock)
        {
            task = _pendingConnection;
            // The pending task is taken under the lock and cleared, so it is given to one caller
            // only.
            _pendingConnection = null;
        }

        // A reconnect discards the pending task and always makes a new attempt.
        if (!isReconnecting && task != null)
            return task;

        return Task.Run(() => ConnectCoreAsync(isReconnecting, cancellationToken), cancellationToken);
    }

    protected virtual async Task<IValreTecControllerX?> ConnectCoreAsync(
        bool isReconnecting,
        CancellationToken cancellationToken)
    {
        var sw = Stopwatch.StartNew();
        var errorMessage = isReconnecting ? "SOLSALIX Service reconnect failure" : "SOLSALIX Service initial connect failure";

        Exception? lastError = null;

        // Retries every 500 ms while under 10 seconds elapsed; the last attempt can start just
        // before the limit and run for up to its own 10 second timeout.
        do
        {
            try
            {
                Guid id = KnownGuid.ValreTec;
                MBActivator.ActivateWithoutCreation(id);
                return await MBActivator.ConnectToServiceAsync<IValreTecControllerX>(id, "MBLG", CONNECTION_TIMEOUT, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex) when (
                ex is COMException
                    or TimeoutException
                    or InvalidOperationException
                    or IOException)
            {
                lastError = ex;
                // Cancellation during the delay throws OperationCanceledException to the caller
                // and is not wrapped.
                await Task.Delay(RETRY_DELAY_MS, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new ValreTecNotRespondingException(errorMessage, ex);
            }
        } while (sw.Elapsed.TotalMilliseconds < CONNECTION_TIMEOUT);

        ////the activation/connection can fail because the service isn't ready;
        ////connect could succeed but the registered interface logic might still lock up the thread when the GC runs later on.
        ////So wait 10 seconds until the service os suffiently registered before resuming connect (this logic should be in the launchAgent)
        throw new ValreTecNotRespondingException($"{errorMessage} after {CONNECTION_TIMEOUT / 1000} seconds", lastError!);
    }
}
